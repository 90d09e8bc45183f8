/*
 * Sets one GUI element once at start from the global level or experience, chosen by the game
 * object's name.
 */
using UnityEngine;
 
public class levelmark_text : MonoBehaviour
{
	static string[] marks = new string []{"Lv.1", "Lv.2", "Lv.3", "Lv.4", "Lv.5", "Lv.6"};
	static string[] names = new string []{"No Rank", "Rookie", "Skater", "Pro-skater", "Super Star", "Legend"};
	
	void Start ()
	{
		if (name == "levelmark_text")
		{
			// Level 1 maps to index 0.
			guiText.text = marks[Global.level-1];
		}
		else if (name == "levelname_text")
		{
			guiText.text = names[Global.level-1];
		}
		else if (name == "exp_text")
		{
			guiText.text = Global.expstr;
		}		
		else if (name == "exp_bg")
		{
			Rect r = guiTexture.pixelInset;
			// Exp works as a percent: with width 200 and exp 25, 50 is trimmed off the left,
			// leaving 150.
			float tmp = r.width * Global.exp / 100f;
			guiTexture.pixelInset = new Rect(r.x + tmp, r.y, r.width - tmp, r.height);
		}
	}
}
