/*
 * Shows one rank badge for the player's level after Global.initEXP refreshes it. Levels 1 to 4
 * each have their own object, and 5 or higher shows legend.
 */
using UnityEngine;

public class chenghao : MonoBehaviour {

	public GameObject skater;
	public GameObject proskater;
	public GameObject rookie;
	public GameObject superstar;
	public GameObject legend;
	
	// Use this for initialization
	void OnEnable()
	{
		Global.initEXP();
		// All five badges are cleared first, so at most one stays active; a level below 1 leaves
		// none showing.
		skater.active = false;
		proskater.active = false;
		rookie.active = false;
		superstar.active = false;
		legend.active = false;
		if (Global.level == 1)
		{
			rookie.active = true;
		}
		else if (Global.level == 2)
		{
			skater.active = true;
		}
		else if (Global.level == 3)
		{
			proskater.active = true;
		}
		else if (Global.level == 4)
		{
			superstar.active = true;
		}
		else if (Global.level >= 5)
		{
			legend.active = true;
		}
	}
}
