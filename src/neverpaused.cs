/*
 * Keeps this object visible only while the game has never been paused; the first pause clears and
 * saves that state, then hides it.
 */
using UnityEngine;

public class neverpaused : MonoBehaviour {

	private void Start()
	{
		if (!Global.neverPause)
			gameObject.active = false;
	}
	
	private void OnEnable()
	{
		if (!Global.neverPause)
			gameObject.active = false;
	}
	
	private void Update () 
	{
		if (UIcontroller.page == UIcontroller.PAGE_PAUSE)
		{
			Global.neverPause = false;
			PlayerPrefs.SetInt("havePaused", 0);
			PlayerPrefs.Save();
			gameObject.active = false;
		}
	}
}
