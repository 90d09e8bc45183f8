/*
 * Shows Global.level with digit textures from num. Levels below 10 use the single digit object,
 * and higher levels use the two-digit pair. The display is refreshed on enable and whenever the
 * level changes.
 */
using UnityEngine;

public class level : MonoBehaviour {
	public Texture[] num;
	public GameObject level1;
	public GameObject level2;
	public GameObject level3;
	private int lv = -1;
	// Use this for initialization
	void OnEnable()
	{
		Global.initEXP();
		if (Global.level < 10)
		{
			level1.active = true;
			level2.active = false;
			level3.active = false;
			level1.guiTexture.texture = num[Global.level];
		}
		else
		{
			level1.active = false;
			level2.active = true;
			level3.active = true;
			// Example: level 23 shows num[2] then num[3], so num needs entries 0 to 9 and this
			// path covers levels up to 99.
			level2.guiTexture.texture = num[Global.level / 10];
			level3.guiTexture.texture = num[Global.level % 10];
		}
		lv = Global.level;
	}
	
	// Update is called once per frame
	void Update () {
		// lv holds the level last drawn, so textures are only swapped on the frame the level
		// changes.
		if (lv != Global.level)
		{
			lv = Global.level;
			if (Global.level < 10)
			{
				level1.active = true;
				level2.active = false;
				level3.active = false;
				level1.guiTexture.texture = num[Global.level];
			}
			else
			{
				level1.active = false;
				level2.active = true;
				level3.active = true;
				level2.guiTexture.texture = num[Global.level / 10];
				level3.guiTexture.texture = num[Global.level % 10];
			}
		}
	}
}
