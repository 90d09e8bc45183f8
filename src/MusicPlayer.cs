using UnityEngine;

public class MusicPlayer : MonoBehaviour {
	public bool home=false;
	/// <summary>
	/// Shared across scenes as a static field; a MusicPlayer instance never assigns it.
	/// </summary>
	public static float vol=0.5f;

	private AudioSource audio_background;
	public AudioSource default_source;
	[HideInInspector]public AudioSource
		footsteps,
		landdrophard,
		landdroplight,
		ride,
		board,
		bump,
		skid,
		mission,
		button,
		source_menu,
		source_shop;
	
	public AudioClip
		menu,
		qt_board_click_off,
		qt_board_click_on,
		qt_button_click_off,
		qt_button_click_on,
		qt_button_disabled,
		qt_cost_money,
		qt_menu_shop_click,
		qt_shop_click_on,
		qt_shop_click_on_2,
		qt_shop_money,
		qt_stage_change,
		qt_stage_go,
		re_mission_complete,
		rs_bird_park,
		rs_board_grind,
		rs_bump_concrete,
		rs_bump_concrete_2,
		rs_bump_metal,
		rs_bump_metal_2,
		rs_bump_wood,
		rs_bump_wood_2,
		rs_busy_city,
		rs_cicadas_night,
		rs_crash_concrete,
		rs_crash_grass,
		rs_crash_wood,
		rs_crash_wood_2,
		rs_footsteps_concrete,
		rs_footsteps_grass,
		rs_footsteps_wood,
		rs_grind_long,
		rs_land_drop_hard_concrete,
		rs_land_drop_hard_wood,
		rs_land_drop_light_concrete,
		rs_land_drop_light_wood,
		rs_ride_concrete,
		rs_ride_grass,
		rs_ride_wood,
		rs_wheel_grind,
		rs_wheel_skid,
		rs_wind_indoor,
		rs_wind_roof,
		shop;//声音资源
	
	private GameObject skateboard,wheel1,wheel2;
	private static string name_sorce_menu="sorce_menu",name_sorce_shop="sorce_shop";
	
	public static string str;//store the name of the last touch object
	
	// Each channel is an AudioSource on an object of its own, so sorce.audio finds that channel.
	void Awake() {
		footsteps=channel("footsteps");
		landdrophard=channel("landdrophard");
		landdroplight=channel("landdroplight");
		ride=channel("ride");
		board=channel("board");
		bump=channel("bump");
		skid=channel("skid");
		mission=channel("mission");
		button=channel("button");
		source_menu=channel(name_sorce_menu);
		source_shop=channel(name_sorce_shop);
	}
	
	AudioSource channel(string n) {
		GameObject o=new GameObject(n);
		o.transform.parent=transform;
		return o.AddComponent<AudioSource>();
	}
	
	void Start() {
		// A home instance looks up no scene objects, and its LateUpdate does nothing, so it can
		// sit in a scene with no skateboard.
		if (home==false){//the AudioSource at work
			default_source=GameObject.Find("default_source").GetComponent<AudioSource>();
			skateboard=GameObject.Find("skateboard");
			wheel1=GameObject.Find("wheel1");
			wheel2=GameObject.Find("wheel2");
			audio_background=GameObject.Find("audio_background").GetComponent<AudioSource>();
		}
	}
	
	//function to play a sound
	//sorce : the AudioSource to play
	//clip : the sound to play
	public static void Play(AudioSource sorce,AudioClip clip){
		// Sources named sorce_menu or sorce_shop count as music and follow Global.music; every
		// other source follows Global.mfx.
		if(sorce.name==name_sorce_menu||sorce.name==name_sorce_shop){//if the sorce is music
			if(!Global.music){return;}//check user's choice
		}else{///if the sorce is sound
			if(!Global.mfx){return;}//check user's choice
		}
		sorce.audio.clip=clip;
		sorce.audio.Play();//play sound
	}
	//function to play a sound with different volume
	//sorce : the AudioSource to play
	//clip : the sound to play
	//v : the volume
	public static void Play(AudioSource sorce,AudioClip clip,float v){
		if(sorce.name==name_sorce_menu||sorce.name==name_sorce_shop){//if the sorce is music
			if(!Global.music){return;}//check user's choice
		}else{///if the sorce is sound
			if(!Global.mfx){return;}//check user's choice
		}
		// Stopping first restarts the clip from the beginning, so repeated bumps retrigger rather
		// than overlap.
		if(sorce.isPlaying){sorce.Stop();}
		sorce.audio.clip=clip;
		// The volume is set from v as given; collision_sound passes the raw impact speed, and
		// AudioSource clamps it to 0..1, so any hit at 1 unit/s or more plays at full volume.
		sorce.volume=v;
		sorce.audio.Play();//play sound
	}

	// check material by string
	// the material has been touched last time
	public static bool isWood(string str){
		// Three object names count as wood; a name that matches none of these sets is in no
		// material class.
		if(str==name_wood||str==name_blackgreen||str==name_blue){return true;}
		return false;
	}
	public static bool isGrass(string str){
		if(str==name_grass){return true;}
		return false;
	}
	public static bool isConcrete(string str){
		if(str==name_concrete){return true;}
		return false;
	}
	public static bool isMetal(string str){
		if(str==name_metal||str==name_container){return true;}
		return false;
	}

	// check material in real time
	public static bool isWood(){
		if(str==name_wood||str==name_blackgreen||str==name_blue){return true;}
		return false;
	}
	public static bool isGrass(){
		if(str==name_grass){return true;}
		return false;
	}
	public static bool isConcrete(){
		if(str==name_concrete){return true;}
		return false;
	}
	public static bool isMetal(){
		if(str==name_metal||str==name_container){return true;}
		return false;
	}
	
	public const string name_wood="wood";
	public const string name_blackgreen="blackgreen";
	public const string name_blue="blue";
	public const string name_grass="grass";
	public const string name_concrete="concrete";
	public const string name_metal="metal";
	public const string name_container="container";

	//bool to play droping sound
	bool ready1,ready2;

	int ridetype=0;
	void LateUpdate () {
		if (home==false){
	
			//bool to play droping sound
			if(collision_check.air){
				// Both flags are armed while airborne, and each is cleared once its wheel touches
				// down, so every wheel makes one landing sound per jump.
				ready1=true;
				ready2=true;
			}else{
				if(ready1&&collision_check.w1){
					// If the other wheel has not landed yet, this is the first touchdown and plays
					// the hard sound; the second wheel gets the light sound.
					if(ready2){
						// Any surface that isn't wood, grass included, uses the concrete landing
						// sound.
						if(material_check_wheel1.wood){
							Play(landdrophard,rs_land_drop_hard_wood);
						}else{
							Play(landdrophard,rs_land_drop_hard_concrete);
						}
					}else{
						if(material_check_wheel1.wood){
							Play(landdroplight,rs_land_drop_light_wood);
						}else{
							Play(landdroplight,rs_land_drop_light_concrete);
						}
					}
					ready1=false;
				}

				if(ready2&&collision_check.w2){
					if(ready1){
						if(material_check_wheel2.wood){
							Play(landdrophard,rs_land_drop_hard_wood);
						}else{
							Play(landdrophard,rs_land_drop_hard_concrete);
						}
					}else{
						if(material_check_wheel2.wood){
							Play(landdroplight,rs_land_drop_light_wood);
						}else{
							Play(landdroplight,rs_land_drop_light_concrete);
						}
					}
					ready2=false;
				}
			}

			//play the ride sound
			if(skateboard.rigidbody.velocity.magnitude>1&&collision_check.w1){//if the board is moving
				if(material_check_wheel1.wood){//the skateboard is riding on wood
					if(ridetype!=1||!ride.isPlaying){
						ridetype=1;
						Play(ride,rs_ride_wood);
						// The background ambience stops once riding starts and is never restarted
						// here.
						if(audio_background.isPlaying){audio_background.Stop();}
					}
				}
				else
				if(material_check_wheel1.grass){//the skateboard is riding on grass
					if(ridetype!=2||!ride.isPlaying){
						ridetype=2;
						Play(ride,rs_ride_grass);
						if(audio_background.isPlaying){audio_background.Stop();}
					}
				}else{//the skateboard is riding on concrete
					if(ridetype!=3||!ride.isPlaying){
						ridetype=3;
						Play(ride,rs_ride_concrete);
						if(audio_background.isPlaying){audio_background.Stop();}
					}
				}
			}else{//if the board is still
				if(ridetype!=0){
					ridetype=0;
					ride.Stop();
				}
			}

			//play the skid sound
			float angle1=Vector3.Angle(wheel1.rigidbody.velocity,wheel1.transform.forward);
			float angle2=Vector3.Angle(wheel2.rigidbody.velocity,wheel2.transform.forward);
			// A wheel counts as skidding when it moves faster than 1 and its velocity is between
			// 30 and 150 degrees off its forward axis, so rolling straight forward or backward is
			// not a skid.
			if((wheel1.rigidbody.velocity.magnitude>1&&angle1>30&&angle1<150&&collision_check.w1)||
			   (wheel2.rigidbody.velocity.magnitude>1&&angle2>30&&angle2<150&&collision_check.w2)){//if one wheel's moving direction is quite different form the board's
				if(!skid.isPlaying){//play once
					Play(skid,rs_wheel_skid);
				}
			}else{//if the wheels goes normal
				if(skid.isPlaying){//stop the sound if its playing
					skid.Stop();
				}
			}
			
		}

	}
}
