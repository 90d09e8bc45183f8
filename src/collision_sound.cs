using UnityEngine;

//the script check the collision between the skateboard and the world
//then, plays the sound about bump
public class collision_sound : MonoBehaviour {
	private MusicPlayer player;//the script for playing sound
	private string tname,oname;//the gameObject's name that touched this object
	
	void Start () {
		player=GameObject.Find("musicplayer").GetComponent<MusicPlayer>();//get the musicplayer script
	}

	void OnCollisionEnter(Collision collision){
		
		// Skips the whole hit while a bump is still sounding, so rapid contacts don't cut each
		// other off.
		if(player.bump.isPlaying){//if the sound is playing
			return;
		}

		for(int a=0;a<collision.contacts.Length;a++){
			if(collision.contacts[a].thisCollider!=null&&collision.contacts[a].otherCollider!=null){//if both collider are not null
				oname=collision.contacts[a].otherCollider.name;
				
				if(MusicPlayer.isWood(oname)){//the material is wood
					
					// An upright board, with local up pointing above the horizon, bumps; an
					// upside-down board crashes. Metal and grass use one clip either way.
					if(transform.up.y > 0){
						MusicPlayer.Play(player.bump,player.rs_bump_wood,collision.relativeVelocity.magnitude);
					}else{
						MusicPlayer.Play(player.bump,player.rs_crash_wood,collision.relativeVelocity.magnitude);
					}
				}
				else
				if(MusicPlayer.isMetal(oname)){//the material is metal
					MusicPlayer.Play(player.bump,player.rs_bump_metal,collision.relativeVelocity.magnitude);
				}
				
				else
				if(MusicPlayer.isConcrete(oname)){//the material is concrete
					if(transform.up.y > 0){
						MusicPlayer.Play(player.bump,player.rs_bump_concrete,collision.relativeVelocity.magnitude);
					}else{
						MusicPlayer.Play(player.bump,player.rs_crash_concrete,collision.relativeVelocity.magnitude);
					}
				}
				
				else
				if(MusicPlayer.isGrass(oname)){//the material is grass
					MusicPlayer.Play(player.bump,player.rs_crash_grass,collision.relativeVelocity.magnitude);
				}

				// Only the first contact that has both colliders decides the sound, even when it
				// matches no material.
				break;
			}
		}
		
	}
}
