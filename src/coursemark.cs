/*
 * The coin marker for the EAT lesson spins at 100 degrees per second; on trigger contact during
 * EAT it advances the course and hides itself.
 */
using UnityEngine;

public class coursemark : MonoBehaviour {
	private Transform _transform;
	void Start () {
		_transform=transform;
	}
	
	void Update () {
		_transform.Rotate(Vector3.up*Time.deltaTime*100);
	}

	void OnTriggerEnter(Collider collider){
		if(CourseManager.step==CourseManager.STEP_EAT){
			CourseManager.instance.MoveDone();
			gameObject.SetActiveRecursively(false);
		}
	}
}
