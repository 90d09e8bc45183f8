/*
 * Controls the reward label for achievement no. The coin variant hides once the reward is claimed,
 * and otherwise uses the gold font if the title is earned or the gray font if not. The other
 * variant shows only while the title is earned and unrewarded. Update hides either variant in the
 * frame its reward is claimed.
 */
using UnityEngine;

public class achieveReward : MonoBehaviour {
	public int no;
	public bool coin;//标记是否coin
	/// <summary>
	/// Starting at -1 makes the first Update run the reward check.
	/// </summary>
	private int tr = -1;
	
	public Font gold;
	public Font gray;
	
	// Use this for initialization
	void Start () {
		if (coin)
		{
			if (Global.IsTitleRewared(no-1))
			{
				gameObject.active = false;
			}
			else if (Global.hasTitile(no-1))
			{
				guiText.font = gold;
			}
			else
			{
				guiText.font = gray;
			}
		}
		else
		{
			if (!Global.hasTitile(no-1) || Global.IsTitleRewared(no-1))
			{
				gameObject.active = false;
			}
		}
	}
	
	void OnEnable()
	{
		if (coin)
		{
			if (Global.IsTitleRewared(no-1))
			{
				gameObject.active = false;
			}
			else if (Global.hasTitile(no-1))
			{
				guiText.font = gold;
			}
			else
			{
				guiText.font = gray;
			}
		}
		else
		{
			if (!Global.hasTitile(no-1) || Global.IsTitleRewared(no-1))
			{
				gameObject.active = false;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Global.titleRewards != tr)
		{
			tr = Global.titleRewards;
			if (Global.IsTitleRewared(no-1))
			{
				gameObject.active = false;
			}
		}
	}
}
