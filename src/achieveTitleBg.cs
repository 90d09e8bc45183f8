/*
 * Uses the texture liang when title no is held and mie otherwise, set on Start and again on each
 * enable.
 */
using UnityEngine;

public class achieveTitleBg : MonoBehaviour {
	public Texture liang;
	public Texture mie;
	public int no;
	// Use this for initialization
	void Start () {
		if (Global.hasTitile(no-1))
		{
			guiTexture.texture = liang;
		}
		else
		{
			guiTexture.texture = mie;
		}
	}
	void OnEnable()
	{
		if (Global.hasTitile(no-1))
		{
			guiTexture.texture = liang;
		}
		else
		{
			guiTexture.texture = mie;
		}
	}
}
