using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sits on the board and on each wheel (the wheels are their own rigidbodies). Each copy keeps the
/// colliders its part touches; w1 and w2 say a wheel touches something, air that neither the deck
/// nor a wheel does. The surface flags name the surface touched last.
/// </summary>
public class collision_check : MonoBehaviour {
	public static bool w1,w2,air=true,grass,wood,blue,yeguang;
	private static bool deck;
	private static string name_wheel1="wheel1",name_wheel2="wheel2",name_blue="blue",name_yeguang="yeguang";
	private List<Collider> touching=new List<Collider>();

	void Awake(){
		refresh();
	}

	void OnCollisionEnter(Collision collision){
		touch(collision,true);
	}

	void OnCollisionStay(Collision collision){
		touch(collision,true);
	}

	void OnCollisionExit(Collision collision){
		touch(collision,false);
	}

	// The other collider comes as collision.collider: an exit carries no contact points.
	void touch(Collision collision,bool on){
		Collider other=collision.collider;
		if(other!=null){
			touching.Remove(other);
			if(on){
				touching.Add(other);
				string s=other.name;
				grass=MusicPlayer.isGrass(s);
				wood=MusicPlayer.isWood(s);
				blue=s==name_blue;
				yeguang=s==name_yeguang;
			}
		}
		refresh();
	}

	void refresh(){
		bool on=touching.Count>0;
		if(name==name_wheel1){
			w1=on;
		}else if(name==name_wheel2){
			w2=on;
		}else{
			deck=on;
		}
		air=!w1&&!w2&&!deck;
	}
}
