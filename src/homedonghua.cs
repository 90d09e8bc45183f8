/*
 * Slides a page along x. moveLeft and moveRight jump it to x = -1 or +1 with y = 0, keeping its z.
 * moveCenter aims at x = 0, and Update eases toward the aim by page_controller.fan_v * 6 per frame
 * until within 0.001, then sets done.
 */
using UnityEngine;

public class homedonghua : MonoBehaviour {
	private Vector3 aim;
	public bool done = true;
	
	public int no;

	// Update is called once per frame
	void Update () {
		if (Vector3.Distance(aim,transform.position) > 0.001f)
		{
			transform.position = Vector3.Lerp(transform.position,aim,page_controller.fan_v*6);
		}
		else
		{
			done = true;
		}
	}
	
	public void moveLeft()
	{
		done = false;
		transform.position = (transform.position.z) * Vector3.forward - Vector3.right;
	}
	
	public void moveRight()
	{
		done = false;
		transform.position =  (transform.position.z) * Vector3.forward + Vector3.right;
	}
	public void moveCenter()
	{
		done = false;
		aim =  (transform.position.z) * Vector3.forward;
	}
}
