using UnityEngine;

public class dots : MonoBehaviour {
	public GUITexture[] dot;
	
	// Update is called once per frame
	void Update () {
		// Needs 5 dots, and logic.mission is 1-based.
		for (int i = 1 ; i <= 5 ; i++)
		{
			if (i == logic.mission)
			{
				dot[i-1].guiTexture.color = Color.green;
			}
			else
			{
				dot[i-1].guiTexture.color = Color.white;
			}
		}
	}
}
