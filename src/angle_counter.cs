using UnityEngine;

/// <summary>
/// Sits on the board. Y_angle and Z_angle add up how far the board turned about y and z since it
/// left the ground; they reset on take-off and hold while grounded, so the landing frame reads them.
/// </summary>
public class angle_counter : MonoBehaviour {
	public static float Y_angle;
	public static float Z_angle;
	private bool was_air;
	private Vector3 last;

	void Update(){
		Vector3 e=transform.eulerAngles;
		if(collision_check.air){
			if(!was_air){
				Y_angle=0;
				Z_angle=0;
			}else{
				Y_angle+=Mathf.Abs(Mathf.DeltaAngle(last.y,e.y));
				Z_angle+=Mathf.Abs(Mathf.DeltaAngle(last.z,e.z));
			}
		}
		last=e;
		was_air=collision_check.air;
	}
}
