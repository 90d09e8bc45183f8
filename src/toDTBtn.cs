using UnityEngine;

public class toDTBtn : MonoBehaviour {
	// Update is called once per frame
	void Update () {
        // Set every frame so the button follows hasDT while the object stays active.
        guiTexture.enabled = DTGlobal.hasDT;
	}
}
