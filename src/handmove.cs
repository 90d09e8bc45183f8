/*
 * Animates a hint hand toward aimPos at a steady speed. After a 0.5 s pause at the target, it
 * jumps back to startPos and repeats. With adjust set, both points shift up on short screens by
 * the same amounts the adjust script uses.
 */
using UnityEngine;

public class handmove : MonoBehaviour {
	public Vector3 aimPos;
	public bool adjust=false;
	private Transform _transform;
	private Vector3 startPos=Vector3.forward*2f;
	void Start () {
		_transform=transform;

		if(adjust){
			if(Screen.height<400){
				aimPos+=Vector3.up*0.09f;
				startPos+=Vector3.up*0.09f;
			}else if(Screen.height<500){
				aimPos+=Vector3.up*0.07f;
				startPos+=Vector3.up*0.07f;
			}
		}
	}
	
	void Update () {
		var dis=Vector3.Distance(_transform.position,aimPos);
		if(dis>0.01f){
			// Dividing the lerp fraction by the distance makes each frame's step a fixed
			// fan_v*0.04 units, whether the hand is 2 units or 0.1 units away.
			_transform.position=Vector3.Lerp(_transform.position,aimPos,UIcontroller.fan_v*.04f/dis);
		}else{
			// The IsInvoking check stops a new rePos from being queued every frame while the hand
			// waits at the target.
			if(!IsInvoking())
				Invoke("rePos",0.5f);
		}
	}

	void rePos(){
		_transform.position=startPos;
	}
}
