/*
 * Shows its GUIText, or failing that its GUITexture, only while UIcontroller.help is set.
 */
using UnityEngine;

public class help : MonoBehaviour {
	void Update () {
		if(guiText){
			guiText.enabled = UIcontroller.help;
		}
		else if(guiTexture){
			guiTexture.enabled = UIcontroller.help;
		}
	}
}
