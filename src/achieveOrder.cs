/*
 * Sets the local height of each of the 20 achievement entries in steps of dis, depending on
 * whether its title is held. This runs on Start and again on every enable.
 */
using UnityEngine;

public class achieveOrder : MonoBehaviour {
	public GameObject[] a;
	private float dis = 0.235f;
	
	// Use this for initialization
	void Start () {
		int j1 = 0, j3 = 19;
		for (int i = 0; i < 20; i++)
		{
			if (Global.hasTitile(i))
			{
				// j1 counts held entries already placed, and j3 starts at 19 and drops for each
				// unheld one. For example, an unheld entry 0 sits at 0.235 * (0-19) = -4.465.
				a[i].transform.localPosition = Vector3.up * dis * (i-j1);
				j1 ++;
			}
			else
			{
				a[i].transform.localPosition = Vector3.up * dis * (i-j3);
				j3--;
			}
		}
	}
	void OnEnable()
	{
		int j1 = 0, j3 = 19;
		for (int i = 0; i < 20; i++)
		{
			if (Global.hasTitile(i))
			{
				a[i].transform.localPosition = Vector3.up * dis * (i-j1);
				j1 ++;
			}
			else
			{
				a[i].transform.localPosition = Vector3.up * dis * (i-j3);
				j3--;
			}
		}
	}
	
}
