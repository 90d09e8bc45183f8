using UnityEngine;

/// <summary>
/// Trigger box in park 4; the board passing through marks its index in pass.
/// </summary>
public class waypoint : MonoBehaviour {
	public static bool[] pass=new bool[3];
	public int index;

	void Awake(){
		pass[index]=false;
	}

	void OnTriggerEnter(Collider collider){
		pass[index]=true;
	}
}
