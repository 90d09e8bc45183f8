/*
 * In Awake, marker no is turned off if it is past Global.done. At exactly done only the golden
 * variant stays on, and below done only the plain one does.
 */
using UnityEngine;

public class donebg : MonoBehaviour {

	public int no;
	public bool golden;
	
	private static GUITexture tuchu;
	private static GUITexture coin;
	
	// Use this for initialization
	void Awake()
	{
		
		if (no > Global.done)
		{
			gameObject.SetActiveRecursively(false);
		}
		else if (no == Global.done)
		{
			gameObject.SetActiveRecursively(golden);
		}
		else
		{
			gameObject.SetActiveRecursively(!golden);
		}
	}
}
