using UnityEngine;

/// <summary>
/// Sits on the park object "playback". Pausing freezes the board and both wheels: their motion is
/// kept and they are made kinematic; goon gives the kept motion back. Time.timeScale is left alone,
/// because skate_driver rewrites it every frame.
/// </summary>
public class playback : MonoBehaviour {
	public static playback instance;
	// No caller starts a replay, so this is only read.
	public static bool playbacking;
	public bool pausing;
	private Rigidbody[] bodies;
	private Vector3[] velocities;
	private Vector3[] spins;

	void Awake(){
		instance=this;
	}

	// Every caller passes true. A second pause keeps what the first one kept.
	public void pause(bool freeze){
		if(pausing)return;
		pausing=true;
		bodies=new Rigidbody[]{BoardManager.skate.rigidbody,GameObject.Find("wheel1").rigidbody,GameObject.Find("wheel2").rigidbody};
		velocities=new Vector3[bodies.Length];
		spins=new Vector3[bodies.Length];
		for(int i=0;i<bodies.Length;i++){
			velocities[i]=bodies[i].velocity;
			spins[i]=bodies[i].angularVelocity;
			bodies[i].isKinematic=freeze;
		}
	}

	public void goon(){
		if(!pausing)return;
		pausing=false;
		for(int i=0;i<bodies.Length;i++){
			bodies[i].isKinematic=false;
			bodies[i].velocity=velocities[i];
			bodies[i].angularVelocity=spins[i];
		}
	}
}
