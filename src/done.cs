/*
 * Hides marker no unless Global.done reaches it. Without luckyday the bar is one higher, so done =
 * 3 shows markers up to 2.
 */
using UnityEngine;

public class done : MonoBehaviour {
	public int no;
	// Use this for initialization
	void OnEnable()
	{
		if (!Global.luckyday)
		{
			if (Global.done-1 < no)
			{
				gameObject.active = false;
			}
		}
		else
		{
			if (Global.done < no)
			{
				gameObject.active = false;
			}
		}
	}
}
