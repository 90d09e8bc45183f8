/*
 * Pulses the texture's alpha at one unit per second. It turns downward after passing 0.9 and
 * upward after dropping below 0.1, so each swing takes about 0.8 seconds.
 */
using UnityEngine;

public class texture_flash : MonoBehaviour {
    private bool shine = true;
	// Update is called once per frame
	void Update () {
        if (shine)
        {
            guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, guiTexture.color.a + 1.0f * Time.deltaTime);
            if (guiTexture.color.a > 0.9f)
            {
                shine = false;
            }
        }
        else
        {
            guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, guiTexture.color.a - 1.0f * Time.deltaTime);
            if (guiTexture.color.a < 0.1f)
            {
                shine = true;
            }
        }
	}
}
