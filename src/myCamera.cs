using UnityEngine;

/// <summary>
/// Sits on the main camera and chases the board. head1's end is the nose: with follow_behind the
/// camera trails the board riding nose first; when the board rolls the other way the camera swaps
/// ends and the flag flips.
/// </summary>
public class myCamera : MonoBehaviour {
	public static bool follow_behind=true;
	// Only read in a branch that nothing reaches.
	public static bool turning=false;
	public float distance=3f;
	public float height=1.5f;

	void LateUpdate(){
		if(!BoardManager.skate)return;
		Transform board=BoardManager.skate.transform;
		Vector3 nose=-board.forward;
		nose=new Vector3(nose.x,0,nose.z).normalized;
		Vector3 lead=follow_behind?nose:-nose;
		Vector3 v=board.rigidbody.velocity;
		if(new Vector3(v.x,0,v.z).magnitude>0.5f&&Vector3.Dot(v,lead)<0){
			follow_behind=!follow_behind;
			lead=-lead;
		}
		transform.position=board.position-lead*distance+Vector3.up*height;
		transform.rotation=Quaternion.LookRotation(board.position-transform.position,Vector3.up);
	}
}
