/*
 * Keeps a marker active only while at least one of the 20 titles is held but not yet rewarded. The
 * check runs on Start and on each enable, and nothing here turns the marker back on.
 */
using UnityEngine;

public class achievequan : MonoBehaviour {

	// Use this for initialization
	void Start () {
		bool con = false;
		for (int i = 0 ; i < 20 ; i++)
		{
			if (Global.hasTitile(i) && !Global.IsTitleRewared(i))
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
		for (int i = 0 ; i < 20 ; i++)
		{
			if (Global.hasTitile(i) && !Global.IsTitleRewared(i))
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
