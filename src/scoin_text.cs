using UnityEngine;

public class scoin_text : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // With done = 1 this shows "Scoin 100"; with done = 2 it shows "Scoin 300".
        guiText.text = "Scoin " + ((Global.done*2-1)*100).ToString();
	}
	

}
