using UnityEngine;

//check the touching material
public class material_check_wheel1 : MonoBehaviour {
	/// <summary>
	/// Flags are static, so all instances of this script share them; only the last event decides
	/// each flag.
	/// </summary>
	public static bool
		air=false,//if not touching any thing
		concrete=false,//if touching concrete
		grass=false,//if touching grass
		wood=false;//if touching wood
	
	/// <summary>
	/// Static fields, so all instances of this script share one oname.
	/// </summary>
	private static string tname,oname;//the name of the world object
	
	private Collider oc;
	private string oc_name;

	void OnCollisionEnter(Collision collision){
		air=false;
		for(int a=0;a<collision.contacts.Length;a++){
			if(collision.contacts[a].thisCollider!=null&&collision.contacts[a].otherCollider!=null){//if both collider are not null
				oname=collision.contacts[a].otherCollider.name;
				// Writes the shared MusicPlayer.str that the parameterless material checks read.
				MusicPlayer.str=oname;//store the name of the last touched object for playing sound
				if(MusicPlayer.isWood()){//check material
					wood=true;
				}
				if(MusicPlayer.isGrass()){
					grass=true;
				}
				if(MusicPlayer.isConcrete()){
					concrete=true;
				}
			}
		}
	}
	void OnCollisionExit(Collision collision){
		// Any exit marks the wheel airborne, even if it is still resting on another collider.
		air=true;
		// An exit carries no contact points; the collider left is collision.collider.
		if(collision.collider!=null){
			oname=collision.collider.name;
			MusicPlayer.str=oname;//store the name of the last touched object for playing sound
			// Only the flag for the left material is cleared; a wheel crossing from wood onto
			// concrete can end with both flags set.
			if(MusicPlayer.isWood()){//check material
				wood=false;
			}
			if(MusicPlayer.isGrass()){
				grass=false;
			}
			if(MusicPlayer.isConcrete()){
				concrete=false;
			}
		}
	}
	
	void OnCollisionStay(Collision collision){
		air=false;
		for(int a=0;a<collision.contacts.Length;a++){
			if(collision.contacts[a].thisCollider!=null&&collision.contacts[a].otherCollider!=null){//if both collider are not null
				string s;
				// Keeps the name of the last collider seen, so a steady contact fetches .name once
				// instead of every physics step.
				if(oc==collision.contacts[a].otherCollider){
					s=oc_name;
				}else{
					s=collision.contacts[a].otherCollider.name;
					oc=collision.contacts[a].otherCollider;
					oc_name=s;
				}
				MusicPlayer.str=s;//store the name of the last touched object for playing sound
				if(MusicPlayer.isWood()){//check material
					wood=true;
				}
				if(MusicPlayer.isGrass()){
					grass=true;
				}
				if(MusicPlayer.isConcrete()){
					concrete=true;
				}
			}
		}
	}
}
