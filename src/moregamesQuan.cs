/*
 * Hides this object on a first game, without network, or once the "moregames" preference exists;
 * the static close flag also hides it.
 */
using UnityEngine;

public class moregamesQuan : MonoBehaviour {

	private void Start()
	{
		if (Global.firstGame || !Global.net || PlayerPrefs.HasKey("moregames"))
			gameObject.active = false;
	}
	
	private void OnEnable()
	{
		if (Global.firstGame || !Global.net || PlayerPrefs.HasKey("moregames"))
			gameObject.active = false;
	}
	
	public static bool close = false;
	private void Update()
	{
		if (close)
			gameObject.active = false;
	}
}
