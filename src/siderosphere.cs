using UnityEngine;

/// <summary>
/// Trigger in park 1. cross is set when the board goes through and cleared at the next take-off, so
/// the trick reported on landing still sees it.
/// </summary>
public class siderosphere : MonoBehaviour {
	public static bool cross;
	private bool was_air;

	void Awake(){
		cross=false;
	}

	void Update(){
		if(collision_check.air&&!was_air){
			cross=false;
		}
		was_air=collision_check.air;
	}

	void OnTriggerEnter(Collider collider){
		cross=true;
	}
}
