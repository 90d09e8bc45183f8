/*
 * Keeps a marker active only while some entry of DTGlobal.dt_phases equals DT_REWARD. The check
 * runs on Start and on each enable, and an empty array hides the marker.
 */
using UnityEngine;

public class dtquan : MonoBehaviour {
	// Use this for initialization
	void Start () {
		bool con = false;
		for (int i = 0;i < DTGlobal.dt_phases.Length; i ++)
		{
			if (DTGlobal.dt_phases[i] == DTGlobal.DT_REWARD)
			{
				con = true;
				break;
			}
		}
		if (!con)
		{
			gameObject.active = false;
		}
	}
	void OnEnable()
	{
		bool con = false;
		for (int i = 0;i < DTGlobal.dt_phases.Length; i ++)
		{
			if (DTGlobal.dt_phases[i] == DTGlobal.DT_REWARD)
			{
				con = true;
				break;
			}
		}
		if (!con)
		{
			gameObject.active = false;
		}
	}
}
