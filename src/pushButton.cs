/*
 * Highlights a GUI texture button while the first touch rests or moves on it. It adds 50 to the
 * red, green and blue of the button and of each direct child, and subtracts the same amount once
 * the touch leaves or ends.
 */
using UnityEngine;

public class pushButton : MonoBehaviour {
    private bool push;
	// Update is called once per frame
	void Update () {
        int difflight = 50;
        if (Input.touchCount > 0 && (Input.GetTouch(0).phase == TouchPhase.Stationary || Input.GetTouch(0).phase == TouchPhase.Moved)
            && guiTexture.HitTest(Input.GetTouch(0).position))
        {
            // The push flag makes the shift happen once per press, so the release subtracts
            // exactly what was added and the colours return to where they started.
            if (!push)
            {
                push = true;
                guiTexture.color = new Color(guiTexture.color.r + difflight, guiTexture.color.g + difflight, guiTexture.color.b + difflight, guiTexture.color.a);
                foreach (Transform child in transform)
                {
                    child.guiTexture.color = new Color(child.guiTexture.color.r + difflight, child.guiTexture.color.g + difflight, child.guiTexture.color.b + difflight, child.guiTexture.color.a);
                }
            }
        }
        else if(push)
        {
            push = false;
            guiTexture.color = new Color(guiTexture.color.r - difflight, guiTexture.color.g - difflight, guiTexture.color.b - difflight, guiTexture.color.a);
            foreach (Transform child in transform)
            {
                child.guiTexture.color = new Color(child.guiTexture.color.r - difflight, child.guiTexture.color.g - difflight, child.guiTexture.color.b - difflight, child.guiTexture.color.a);
            }
        }
	}
}
