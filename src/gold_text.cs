/*
 * While use is set, shows Global.gold times 100 and saves the raw gold to PlayerPrefs each time it
 * changes. While use is clear, it shows show_text every frame.
 */
using UnityEngine;

public class gold_text : MonoBehaviour {
	
	private int gold = -1;
	
	public static bool use = true;
	
	public static string show_text;
	
	private static string name_gold = "gold";
	
	// Update is called once per frame
	void Update () {
		if(use)
		{
			if (Global.gold != gold && use)
			{
				gold = Global.gold;
				PlayerPrefs.SetInt(name_gold,Global.gold);
				guiText.text = (Global.gold*100).ToString();
			}
		}
		else
		{
			guiText.text = show_text;
		}
	}
}
