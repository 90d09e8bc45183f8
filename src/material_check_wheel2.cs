using UnityEngine;

public class material_check_wheel2 : MonoBehaviour {
	/// <summary>
	/// Separate static flags for the second wheel; unlike wheel1 it checks names directly and never
	/// writes MusicPlayer.str.
	/// </summary>
	public static bool air=false,//if not touching any thing
	concrete,//if touching concrete
	grass,//if touching grass
	wood;//if touching wood
	
	private Collider oc;
	private string oc_name;
	
	void Start () {
	}
	
	void OnCollisionEnter(Collision collision){
		air=false;
		for(int a=0;a<collision.contacts.Length;a++){
			if(collision.contacts[a].thisCollider!=null&&collision.contacts[a].otherCollider!=null){//if both collider are not null
				string oname=collision.contacts[a].otherCollider.name;
				if(MusicPlayer.isWood(oname)){//check material
					wood=true;
				}
				if(MusicPlayer.isGrass(oname)){
					grass=true;
				}
				if(MusicPlayer.isConcrete(oname)){
					concrete=true;
				}
			}
		}
	}
	void OnCollisionExit(Collision collision){
		// Any exit marks the wheel airborne, even if it is still touching another collider.
		air=true;
		// An exit carries no contact points; the collider left is collision.collider.
		if(collision.collider!=null){
			string oname=collision.collider.name;
			if(MusicPlayer.isWood(oname)){//check material
				wood=false;
			}
			if(MusicPlayer.isGrass(oname)){
				grass=false;
			}
			if(MusicPlayer.isConcrete(oname)){
				concrete=false;
			}
		}
	}

	void OnCollisionStay(Collision collision){
		air=false;
		for(int a=0;a<collision.contacts.Length;a++){
			if(collision.contacts[a].thisCollider!=null&&collision.contacts[a].otherCollider!=null){//if both collider are not null
				string oname;
				
				if(oc==collision.contacts[a].otherCollider){
					oname=oc_name;
				}else{
					oname=collision.contacts[a].otherCollider.name;
					oc=collision.contacts[a].otherCollider;
					oc_name=oname;
				}
				
				if(MusicPlayer.isWood(oname)){//check material
					wood=true;
				}
				if(MusicPlayer.isGrass(oname)){
					grass=true;
				}
				if(MusicPlayer.isConcrete(oname)){
					concrete=true;
				}
				
			}
		}
	}
}
