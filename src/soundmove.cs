/*
 * Drives a horizontal slider. A touch beginning or moving inside this track texture, or a mouse
 * press on it, recentres the button knob on the pointer's x while its y and size stay fixed.
 */
using UnityEngine;

public class soundmove : MonoBehaviour {
    public GameObject button;
    private string name_mfxscroll = "mfxscroll";

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.touchCount > 0)
        {
            switch (Input.GetTouch(0).phase)
            {
                case TouchPhase.Began:
                case TouchPhase.Moved:
                    if (guiTexture.HitTest(Input.GetTouch(0).position))
                    {
                        button.guiTexture.pixelInset = new Rect(Input.GetTouch(0).position.x - button.guiTexture.pixelInset.width / 2, button.guiTexture.pixelInset.y, button.guiTexture.pixelInset.width, button.guiTexture.pixelInset.height);
                        // Only the object named mfxscroll feeds the volume: knob centre minus
                        // track left, divided by track width. For example, a track at x 100 with
                        // width 200 and a knob centre at 150 gives 0.25.
                        if (name == name_mfxscroll)
                        {
                            MusicPlayer.vol = (button.guiTexture.pixelInset.x + button.guiTexture.pixelInset.width / 2 - guiTexture.pixelInset.x) / guiTexture.pixelInset.width;
                        }
                    }
                    break;
            }
        }
        if (Input.GetMouseButtonDown(0))
        {
            if (guiTexture.HitTest(Input.mousePosition))
            {
                button.guiTexture.pixelInset = new Rect(Input.mousePosition.x - button.guiTexture.pixelInset.width / 2, button.guiTexture.pixelInset.y, button.guiTexture.pixelInset.width, button.guiTexture.pixelInset.height);
            }
        }
	}
}
