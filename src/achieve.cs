/*
 * Shows the badge for achievement no (counted from 1) only while its title is held. An earned
 * badge that has not been rewarded pulses its alpha between about 0.1 and 0.9. Once its reward is
 * claimed it rests at half alpha.
 */
using UnityEngine;

public class achieve : MonoBehaviour {
	public int no;
	private bool flash = true;
	private bool shine = true;
	/// <summary>
	/// Last seen value of Global.titleRewards; starting at -1 makes the first Update check the
	/// reward state.
	/// </summary>
	private int tr = -1;


	// Use this for initialization
	void Start () {
		gameObject.active = Global.hasTitile(no-1);
		if (!Global.hasTitile(no-1) || Global.IsTitleRewared(no-1))
		{
			this.flash = false;
		}
	}
	//only start is not enough
	void OnEnable()
	{
		gameObject.active = Global.hasTitile(no-1);
		if (!Global.hasTitile(no-1) || Global.IsTitleRewared(no-1))
		{
			this.flash = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The reward is rechecked only when the shared counter changes, so a reward claimed
		// elsewhere dims the badge and stops its pulse.
		if (Global.titleRewards != tr)
		{
			tr = Global.titleRewards;
			if (Global.IsTitleRewared(no-1))
			{
				guiTexture.color = new Color(guiTexture.color.r,guiTexture.color.g,guiTexture.color.b,0.5f);
				this.flash = false;
			}
		}
		if (flash)
		{
			if (shine)
			{
				// Alpha rises about 1 per second, so one sweep from 0.1 to 0.9 takes roughly 0.8
				// s.
				guiTexture.color = new Color(guiTexture.color.r,guiTexture.color.g,guiTexture.color.b,guiTexture.color.a+1f*Time.deltaTime);
				if (guiTexture.color.a > 0.9f)
				{
					shine = false;
				}
			}
			else
			{
				guiTexture.color = new Color(guiTexture.color.r,guiTexture.color.g,guiTexture.color.b,guiTexture.color.a-1f*Time.deltaTime);
				if (guiTexture.color.a < 0.1f)
				{
					shine = true;
				}
			}
		}
		else
		{
			guiTexture.color = new Color(guiTexture.color.r,guiTexture.color.g,guiTexture.color.b,0.5f);
		}
	}
}
