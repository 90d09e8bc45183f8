/*
 * For an unearned achievement with a counted goal (numbers 4, 5, 17 and 18), shows progress as
 * "(current/target)". An earned achievement hides the label, and other numbers leave the text
 * unchanged.
 */
using UnityEngine;

public class achieveCount : MonoBehaviour {
	public int no;
	// Use this for initialization
	void Start () {
		if (Global.hasTitile(no-1))
		{
			gameObject.active = false;
		}
		else if (no==4)
		{
			guiText.text = "("+Global.grind_inch+"/140000)";
		}
		else if (no==5)
		{
			guiText.text = "("+Global.total_fly+"/14000)";
		}
		else if (no==17)
		{
			guiText.text = "("+Global.total_pts+"/1000000)";
		}
		else if (no==18)
		{
			guiText.text = "("+Global.nice_combo+"/500000)";
		}
	}
}
