/*
 * Shows Global.achieve_unsee as text, refreshed on Start and on every enable.
 */
using UnityEngine;

public class achievenum : MonoBehaviour {
	// Use this for initialization
	void Start () {
		guiText.text = Global.achieve_unsee.ToString();
	}
	void OnEnable()
	{
		guiText.text = Global.achieve_unsee.ToString();
	}
}
