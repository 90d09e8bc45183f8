/*
 * Draws the experience bar. The object named exp stretches its width to Global.exp percent of the
 * gap between the expzero and exptopman insets. The object named exptop moves its left edge to the
 * end of that bar. OnEnable sizes it at once, and Update redraws it on its first run and whenever
 * Global.mission_done changes.
 */
using UnityEngine;

public class exp : MonoBehaviour {
	
	public GUITexture expzero;
	public GUITexture exptopman;
	
	private static string name_exp = "exp";
	private static string name_exptop = "exptop";
	
	private int mission_done = -1;
	private bool hasUpdate = false;
	
	// Use this for initialization
	void OnEnable () {
		
		Global.initEXP();
		mission_done = Global.mission_done;
		if (name == name_exp)
		{
			float x1 = expzero.pixelInset.x;
			float x2 = exptopman.pixelInset.x;
			// Example: insets at x 10 and 210 with exp 40 give w = 200 * 40 / 100 = 80.
			float w = (x2-x1) * Global.exp / 100;
			guiTexture.pixelInset = new Rect(guiTexture.pixelInset.x,guiTexture.pixelInset.y,w,guiTexture.pixelInset.height);
		}
		else if (name == name_exptop)
		{
			float x1 = expzero.pixelInset.x;
			float x2 = exptopman.pixelInset.x;
			float w = (x2-x1) * Global.exp / 100;
			guiTexture.pixelInset = new Rect(x1+w,guiTexture.pixelInset.y,guiTexture.pixelInset.width,guiTexture.pixelInset.height);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// hasUpdate forces one redraw on the first Update even if mission_done is unchanged; it is
		// never reset afterwards.
		if (mission_done != Global.mission_done || !hasUpdate)
		{
			mission_done = Global.mission_done;
			hasUpdate = true;
			if (name == name_exp)
			{
				float x1 = expzero.pixelInset.x;
				float x2 = exptopman.pixelInset.x;
				float w = (x2-x1) * Global.exp / 100;
				guiTexture.pixelInset = new Rect(guiTexture.pixelInset.x,guiTexture.pixelInset.y,w,guiTexture.pixelInset.height);
			}
			else if (name == name_exptop)
			{
				float x1 = expzero.pixelInset.x;
				float x2 = exptopman.pixelInset.x;
				float w = (x2-x1) * Global.exp / 100;
				guiTexture.pixelInset = new Rect(x1+w,guiTexture.pixelInset.y,guiTexture.pixelInset.width,guiTexture.pixelInset.height);
			}
		}
	}
}
