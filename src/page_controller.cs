/*
 * Drives the whole menu UI from one MonoBehaviour as a per-frame state machine over UIGlobal.page,
 * the page being entered, and UIGlobal.lastpage, the page being left. Each Update first syncs the
 * Android feature-view ad with the page, then scrolls the achievement camera, then handles the
 * back key. After that it picks the music track, snaps the camera to the page's pose, builds or
 * shows the current page's objects and hides or fades the previous page's objects. Pages change
 * only through UIGlobal.setPage; this class reacts to the new values on later frames. State shared
 * with other code goes through the static instance, fan_v, allBoard and feature fields. A separate
 * coin-fly animation runs on InvokeRepeating.
 */
using UnityEngine;

public class page_controller : MonoBehaviour {
	
	public GameObject myCam;
	public GameObject CamPro;
	/// <summary>
	/// Three home panels: activated only after all four home intro animations report done, eased
	/// toward the origin every home frame, and deactivated when home is left.
	/// </summary>
	public GameObject shang, you, xia;
	public GameObject zuo_skateboard, you_skateboard;
	public GameObject shangpark;
	public GameObject xiapark;
	public GameObject zuopark;
	public GameObject youpark;
	
	public GameObject zuoshop;
	public GameObject youshop;
	public GameObject youshop2;
	public GameObject zuoshop2;
	
	public GameObject xiashow;
	public GameObject pic_sound;
	public GameObject pic_dailygold;
	public GameObject pic_coinshop;
	public GameObject pic_dailytask;
	public GameObject music;
	public GameObject pic_exit;
	public GameObject light2;
	public GameObject price_text;
	public GameObject price_text_shadow;
	public GameObject buyskate_button;
	
	public GameObject unlockrank_text;
	public GameObject skatelock;
	public GameObject coinbg1_inbuy;
	public GameObject coinbg2_inbuy;
	public GameObject home_inbuy;
	
	public GameObject lastskate;
	public GameObject nextskate;
	public GameObject pic_achievement;
	public GameObject uicamera;
	public GameObject uicamera2;
	public GameObject pic_teach;
	public GameObject pic_team;
	public GameObject pic_discount;
	public GameObject pic_rate;
	
	public GameObject myboard;
	public GameObject allboard;
	public GameObject lockboard;
	public GameObject unlockedboard;
	
	public GameObject exit_ad;
	public GameObject exit_noad;
	
	/// <summary>
	/// Asked to refresh the park details whenever the top or bottom park panel is reactivated.
	/// </summary>
	public logic changepark_logic;
	public GameObject skate_father;
	/// <summary>
	/// Board instances, loaded on demand from Resources as "s" plus the index and all destroyed
	/// when the skateboard page is left; Start copies the array length into UIGlobal.skates_size.
	/// </summary>
	public GameObject [] skates;
	public GameObject [] smodels;
	public GUITexture [] eyes;
	/// <summary>
	/// One lock glass per board index; dealGlass sets the visibility of every entry from index 1 up
	/// by ownership and rotates the entry for the board being bought.
	/// </summary>
	public GameObject [] glasses;
	public GameObject [] deal_texts;
	public GameObject [] deal_text_shadows;
	public GameObject [] deal_missions;
	/// <summary>
	/// dtdones through reward_texts are parallel per-row arrays of the daily task list: row n of
	/// each array belongs to the same on-screen row, and DTGlobal.dt_show[n] records which task
	/// fills it.
	/// </summary>
	public GameObject [] dtdones;
	public GameObject [] golds;
	public GameObject [] goldflashs;
	public GameObject [] greenbgs;
	public GameObject [] task_texts;
	public GameObject [] coins;
	public GameObject [] stars;
	public GameObject [] reward_texts;
	public GameObject mfxicon;
	public GameObject musicicon;
	public GameObject qut; 
	
	public string name_plus = "+";
	public string name_accept = "Accept";
	public string name_doing = "Doing...";
	public string name_go = "GO";
	
	Vector3 s = new Vector3(0, 0.8f, 0);
	Vector3 x = new Vector3(0, -0.5f, 0);
	Vector3 z = new Vector3(-1, 0, 0);
	Vector3 y = new Vector3(1, 0, 0);
	/// <summary>
	/// Board spin in degrees per frame on the skateboard page; a swipe sets it, and otherwise it
	/// eases back toward a slow idle spin.
	/// </summary>
	float rotv = 0.1f;
	
	/// <summary>
	/// Carousel slots for the board preview: left sits 3 units left of center and right 2 units
	/// right of it. Newly loaded boards start halfway between center and left, at x = -3.703.
	/// </summary>
	Vector3 skatecenter = new Vector3(-2.203f, 1.049f, -8.612f);
	public Vector3 skateleft = new Vector3(-5.203f, 1.049f, -8.612f);
	public Vector3 skateright = new Vector3(-0.203f, 1.049f, -8.612f);
	
	GameObject info;
	/// <summary>
	/// Method name handed to Invoke; it has to match the openesc method or the back key stays
	/// disabled after its first press.
	/// </summary>
	private string name_openesc = "openesc";
	/// <summary>
	/// Back-key gate: cleared on each handled press and set again by openesc one second later, so
	/// at most one back action runs per second.
	/// </summary>
	bool esc = true;
	Vector3 tobuypos;
	
	MusicPlayer player;

	float touchbeginX;
	Vector3 musicpos;
	/// <summary>
	/// One-shot latch: only the first back press on the daily gold page claims the gold.
	/// </summary>
	private bool cangetdailygold = true;
	
	public GameObject HomePage;
	public homedonghua homedonghua1;
	public homedonghua homedonghua2;
	public homedonghua homedonghua3;
	public homedonghua homedonghua4;
	
	public GameObject [] teaches;
	public GameObject lastteach;
	public GameObject nextteach;
	/// <summary>
	/// Set in Awake and read by other code (and by this class's own Update) to reach the live
	/// controller.
	/// </summary>
	public static page_controller instance;
	
	/// <summary>
	/// Degrees the selected lock glass is turned by dealGlass, forward to open and backward to
	/// close.
	/// </summary>
	float open_angle = 145;
	
	GameObject pic_park;
	
	public static bool lachu = false;
	/// <summary>
	/// Per-frame easing factor used by every Lerp and fade here, recomputed at the top of each page
	/// pass as 4.8 * Time.deltaTime.
	/// </summary>
	public static float fan_v = 0.1f;
	/// <summary>
	/// Chooses which board panel the skateboard page shows: true shows allboard, false shows
	/// myboard and allows the single-board layout.
	/// </summary>
	public static bool allBoard = true;
	
	/// <summary>
	/// Set on each Moved touch frame so the swipe check below reads the touch on that frame.
	/// </summary>
	bool flag = false;
	/// <summary>
	/// Vertical scroll speed of uicamera in units per second; a swipe sets it to ±1.8 and it decays
	/// when the finger stops or lifts.
	/// </summary>
	public float slip_v = 0;
	/// <summary>
	/// Tracks whether the feature-view ad was last shown (true) or hidden (false), so show and hide
	/// calls are made only when the state changes.
	/// </summary>
	public static bool feature = false;
	
	/// <summary>
	/// Runs before any Start, so other components that read instance in their Start find it set.
	/// </summary>
	void Awake(){
		instance = this;
		// Registers parks 2 through 8 as unlocked on every launch while the unlock-all switch is
		// on.
		if(GameController.unlockAllLevel){
			Global.addNewPark(2);
			Global.addNewPark(3);
			Global.addNewPark(4);
			Global.addNewPark(5);
			Global.addNewPark(6);
			Global.addNewPark(7);
			Global.addNewPark(8);	
		}
	}
	/// <summary>
	/// Looks up shared scene objects and makes the launch-time ad and analytics calls; the
	/// musicplayer object must exist or the lookup throws.
	/// </summary>
	void Start () {
		info = GameObject.Find("info");
		UIGlobal.skates_size = skates.Length;
		player = GameObject.Find("musicplayer").GetComponent<MusicPlayer>();
		// The server-time request is skipped on the very first launch, because first_time2 is only
		// written further down.
		if(PlayerPrefs.HasKey("first_time2") && GameController.currentActivity != null){
			GameController.currentActivity.Call("_internalGetServeTime");
		}
		// Without ad-free, the first Start after a reset of shouldShowFullScreen shows the small
		// full-screen ad; when the flag is false the feature view is shown instead and feature is
		// marked true.
		if(GameController.currentActivity != null && !GameController.currentActivity.Call<bool>("isAdFree")){
			if(shouldShowFullScreen){
				GameController.currentActivity.Call("_internalShowFullScreenSmall");
			}else{
				feature = true;
				if(GameController.currentActivity != null){
					GameController.currentActivity.Call("internalShowFeatureView", 0);
				}
			}
		}
		
		// The flag is reset to true here, so a later Start shows the full-screen ad unless other
		// code clears it first.
		shouldShowFullScreen = true;
		// Written after the check above so the key exists on every later launch.
		PlayerPrefs.SetInt("first_time2", 0);
		PlayerPrefs.Save();
		if(GameController.currentActivity != null){
			GameController.currentActivity.Call("flurryLogEvent", "thisDayOpenGame");
		}
	}
    public static bool shouldShowFullScreen = true;
	/// <summary>
	/// Target of the delayed Invoke after a back press; it turns the back key on again.
	/// </summary>
	void openesc () {
		esc = true;
	}
	
	/// <summary>
	/// 19 board prices, one per board slot; the same count bounds the loop that destroys boards
	/// when the skateboard page is left.
	/// </summary>
	public static int [] prices = new int[] {0, 15, 40, 55, 55, 65, 75, 30, 55, 65, 75, 190, 65, 75, 190, 20, 65, 75, 190};
	static string name_flyacoin = "flyacoin";
	
	/// <summary>
	/// Order each frame: ad sync, achievement scroll, back key, music, camera pose, then show the
	/// current page and hide the previous one.
	/// </summary>
	void Update () {
		if(GameController.currentActivity != null && !GameController.currentActivity.Call<bool>("isAdFree")){
			// While the small full-screen ad is up, the feature view is hidden whatever page is
			// open.
			if(GameController.currentActivity.Call<bool>("internalIsFullScreenSmallShowing")){
				if(feature){
					feature = !feature;
					if(GameController.currentActivity != null){
						GameController.currentActivity.Call("internalHideFeatureView");
					}
				}
			}else{
			    // On these pages the feature view should be visible; on any other page it is
			    // hidden.
			    if(UIGlobal.page == UIGlobal.PAGE_PARK 
					|| UIGlobal.page == UIGlobal.PAGE_SKATEBOARD 
					|| UIGlobal.page == UIGlobal.PAGE_COINSHOP 
				    || UIGlobal.page == UIGlobal.PAGE_TEACH 
				    || UIGlobal.page == UIGlobal.PAGE_TEAM
				    || UIGlobal.page == UIGlobal.PAGE_RATE
				    || UIGlobal.page == UIGlobal.PAGE_ACHIEVEMENT
				    || UIGlobal.page == UIGlobal.PAGE_DISCOUNT
				    || UIGlobal.page == UIGlobal.PAGE_DAILYTASK
				    || UIGlobal.page == UIGlobal.PAGE_HOME
				    || UIGlobal.page == UIGlobal.PAGE_DAILYGOLD){
				    if(!feature){
						feature = !feature;
						if(GameController.currentActivity != null){
					      GameController.currentActivity.Call("internalShowFeatureView", 0);
						}
					}
			    }else{
					if(feature){
						feature = !feature;
						if(GameController.currentActivity != null){
						  GameController.currentActivity.Call("internalHideFeatureView");
						}
					}
				}
			}
		}
		// Scrolling only runs while uicamera, the achievement list camera, is active.
		if(uicamera.active){
			if(Input.touchCount > 0){
				if(Input.GetTouch(0).phase == TouchPhase.Moved){
				    flag = true;
				}
			}
			if(Input.touchCount > 0){
				if(Input.GetTouch(0).phase == TouchPhase.Moved){
				    if(flag){
                        // Touch delta is scaled to an 800-pixel-tall screen before the threshold
                        // test: on a 1600-pixel screen a 7-pixel drag gives 7 * 800 / 1600 = 3.5,
                        // which is above 3 and sets speed 1.8.
                        if(Input.GetTouch(0).deltaPosition.y * 800 / Screen.height > 3){
					         slip_v = 1.8f;
				        }else if(Input.GetTouch(0).deltaPosition.y * 800 / Screen.height < -3){
					        slip_v = -1.8f;
				        }
					    flag = false;
					}
			    }else if(Input.GetTouch(0).phase == TouchPhase.Stationary){
					// A resting finger brakes hard (x0.6 a frame); a lifted or ended touch coasts
					// (x0.95 a frame).
					slip_v *= 0.6f;
				}else{
					slip_v *= 0.95f;
				}
			}else{
				slip_v *= 0.95f; 
			}
		}

		if(uicamera.active){
				if(slip_v > 0.01f || slip_v < -0.01f){
					// The move is skipped for a frame whose target height falls outside 0 to 3.7,
					// which keeps the list camera within its scroll range.
					float aim_y = uicamera.transform.position.y + slip_v * Time.deltaTime;
					if(aim_y > 0 && aim_y < 3.7f){
				        uicamera.transform.Translate(Vector3.up * slip_v * Time.deltaTime);
					}   
				}
	    }
		if(Input.GetKeyUp(KeyCode.Escape) && esc){
			info.guiText.text += "a";
			esc = false;
			// Re-enables the back key after one second.
			Invoke(name_openesc, 1);
			switch(UIGlobal.page){
			case UIGlobal.PAGE_NONE:
				Application.Quit();
				break;
			case UIGlobal.PAGE_HOME:
				// On home, back opens the exit dialog only when the daily gold popup is gone or
				// hidden.
				if(pic_dailygold == null || !pic_dailygold.active){
				    UIGlobal.setPage(UIGlobal.PAGE_EXIT);
				}
				break;
			case UIGlobal.PAGE_SKATEBOARD:
				UIGlobal.setPage(UIGlobal.PAGE_PARK);
				break;
			case UIGlobal.PAGE_PARK:
				UIGlobal.setPage(UIGlobal.PAGE_HOME);
				break;
			case UIGlobal.PAGE_SHOP:
				UIGlobal.setPage(UIGlobal.PAGE_SKATEBOARD);
				break;
			case UIGlobal.PAGE_BUY:
				UIGlobal.setPage(UIGlobal.PAGE_SHOP);
				break;
			case UIGlobal.PAGE_SOUND:
				UIGlobal.setPage(UIGlobal.PAGE_HOME);
				break;
			case UIGlobal.PAGE_COINSHOP:
				// Coin shop and daily tasks can open over several pages, so back returns to
				// whichever page was left.
				UIGlobal.setPage(UIGlobal.lastpage);
				break;
			case UIGlobal.PAGE_DAILYTASK:
				UIGlobal.setPage(UIGlobal.lastpage);
				break;
			case UIGlobal.PAGE_EXIT:
				UIGlobal.setPage(UIGlobal.PAGE_HOME);
				break;
			case UIGlobal.PAGE_ACHIEVEMENT:
				UIGlobal.setPage(UIGlobal.PAGE_HOME);
				break;
			case UIGlobal.PAGE_TEACH:
				UIGlobal.setPage(UIGlobal.PAGE_HOME);
				break;
			case UIGlobal.PAGE_TEAM:
				UIGlobal.setPage(UIGlobal.PAGE_TEACH);
				break;
			case UIGlobal.PAGE_DISCOUNT:
				UIGlobal.setPage(UIGlobal.PAGE_HOME);
				break;
			case UIGlobal.PAGE_RATE:
				UIGlobal.setPage(UIGlobal.PAGE_PARK);
				break;
			case UIGlobal.PAGE_DAILYGOLD:
				// Copy then clear the latch, so repeated presses claim the daily gold at most
				// once.
				bool flag = cangetdailygold;
				cangetdailygold = false;
				if(flag){
				    logic.daybg_instance_logic.getDailyGold();
				}
				break;
			}
		}
		// Shop and buy pages use the shop track and stop the menu track; every other page starts
		// the menu track whenever it is not playing.
		if(UIGlobal.page == UIGlobal.PAGE_SHOP || UIGlobal.page == UIGlobal.PAGE_BUY){ 
			 if(!player.source_shop.isPlaying){
				player.source_menu.Stop();
				MusicPlayer.Play(player.source_shop, player.shop);
			}
		}else{
			 if(!player.source_menu.isPlaying){
			    MusicPlayer.Play(player.source_menu, player.menu);
			}
		}
		// At 60 fps Time.deltaTime is about 0.0167, so fan_v is about 0.08, and each Lerp covers
		// about 8% of the remaining gap per frame.
		fan_v = 4.8f * Time.deltaTime;
		if(UIGlobal.page != UIGlobal.PAGE_NONE && UIGlobal.page != UIGlobal.PAGE_COINSHOP){
		  // UIGlobal.campos and camrot are indexed by page number; the camera snaps to the entry
		  // each frame, except on no page and on the coin shop, which keep the pose of the page
		  // below.
		  myCam.transform.position = UIGlobal.campos[UIGlobal.page];
		  myCam.transform.rotation = UIGlobal.camrot[UIGlobal.page];
		}
		switch(UIGlobal.page){
		case UIGlobal.PAGE_NONE:
			break;
	
		case UIGlobal.PAGE_HOME:
			if(pic_dailygold && pic_dailygold.active){
				pic_dailygold.SetActiveRecursively(false);
			}
			// Arriving home after help destroys the help popup and every help page instance, then
			// frees their assets.
			if(pic_teach != null){
				pic_teach.SetActiveRecursively(false);
				Destroy(pic_teach);
					for(int i = 0; i < teaches.Length; ++ i){
						if(teaches[i] != null){
							Destroy(teaches[i]);
							
						}
					}
					Resources.UnloadUnusedAssets();
			}
			if(HomePage != null){
		  		HomePage.active = true;
			}
		    // Starts one intro animation per frame in order 1 to 4; each one starts only after
		    // every earlier one reports done, and the three panels appear only after all four are
		    // done.
		    if(!instance.homedonghua1.gameObject.active){
				instance.homedonghua1.gameObject.active = true;
				instance.homedonghua1.moveCenter();
			}else if(!instance.homedonghua2.gameObject.active && instance.homedonghua1.done){
				instance.homedonghua2.gameObject.active = true;
				instance.homedonghua2.moveCenter();
			}else if(!instance.homedonghua3.gameObject.active  && instance.homedonghua2.done && instance.homedonghua1.done){
				instance.homedonghua3.gameObject.active = true;
				instance.homedonghua3.moveCenter();
			}else if(!instance.homedonghua4.gameObject.active  && instance.homedonghua3.done && instance.homedonghua1.done && instance.homedonghua2.done){
				instance.homedonghua4.gameObject.active = true;
				instance.homedonghua4.moveCenter();
			}else if(instance.homedonghua4.done && instance.homedonghua3.done && instance.homedonghua1.done && instance.homedonghua2.done){
				if(!shang.active){
			       shang.SetActiveRecursively(true);
				}
			   if(!you.active){
			       you.SetActiveRecursively(true);
				}
			   if(!xia.active){
			       xia.SetActiveRecursively(true);
				}
			}
			shang.transform.position = Vector3.Lerp(shang.transform.position, Vector3.zero, fan_v);
			you.transform.position = Vector3.Lerp(you.transform.position, Vector3.zero, fan_v);
			xia.transform.position = Vector3.Lerp(xia.transform.position, Vector3.zero, fan_v);
			// Picks one of three icons from the two sound settings. For example, music off and
			// effects on shows only mfxicon. Music and effects both on shows only musicicon.
			// Effects off shows only qut, whatever the music setting.
			mfxicon.guiTexture.enabled = !Global.music;
			qut.guiTexture.enabled = !Global.mfx;
			mfxicon.guiTexture.enabled = mfxicon.guiTexture.enabled && !qut.guiTexture.enabled;
			musicicon.guiTexture.enabled = !qut.guiTexture.enabled && !mfxicon.guiTexture.enabled;
			// af is false on the very first home frame, so the daily gold page opens no earlier
			// than the second frame, and only when no park panel is still active and the popup
			// has not been destroyed by a visit to help.
			if(Global.days != 0 && af && pic_dailygold != null && !shangpark.active && !xiapark.active  && !zuopark.active && !youpark.active){
				UIGlobal.setPage(UIGlobal.PAGE_DAILYGOLD);
			}
			af = true;
			break;
		case UIGlobal.PAGE_SKATEBOARD:
			
			// A horizontal swipe sets a fast spin of 480 degrees per second in the swipe's
			// direction; deltas within ±3 pixels keep the old spin.
			if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved){
			    	 if(Input.GetTouch(0).deltaPosition.x > 3){
			        	rotv = 480 * Time.deltaTime;
		         		}else if(Input.GetTouch(0).deltaPosition.x < -3){
				     	rotv = -480 * Time.deltaTime;
			           }
		        }else{
			    // With no swipe, the spin blends toward 14.4 degrees per second: at 60 fps a spin
			    // of 8 becomes 8 * 0.92 + 0.24 * 0.08 = about 7.38 on the next frame.
			    rotv = rotv * (1 - fan_v) + 14.4f * Time.deltaTime * fan_v;
		         }
			
			if(instance.skates[UIGlobal.skate_no] == null){
				// The prefab name is built from the board number, so board 3 loads Resources "s3".
				instance.skates[UIGlobal.skate_no] = (GameObject)Instantiate(Resources.Load("s" + UIGlobal.skate_no));
				instance.skates[UIGlobal.skate_no].transform.position =  Vector3.Lerp(skatecenter, skateleft, 0.5f);
			}
			// Boards 7 to 11 turn the opposite way around their forward axis from the others.
			if(UIGlobal.skate_no >= 7
				&& UIGlobal.skate_no <= 11){
				skates[UIGlobal.skate_no].transform.Rotate(Vector3.forward * rotv);
			}else{
				skates[UIGlobal.skate_no].transform.Rotate(-Vector3.forward * rotv);
			}
			if(!you_skateboard.active){
			  you_skateboard.SetActiveRecursively(true);
			}
			if(!zuo_skateboard.active){
			  zuo_skateboard.SetActiveRecursively(true);
			}
			
			if(allBoard){
				if(!allboard.active){
					allboard.SetActiveRecursively(true);
				}
				if(myboard.active){
				    myboard.SetActiveRecursively(false);
				}
			}else{
				if(allboard.active){
					allboard.SetActiveRecursively(false);
				}
				if(!myboard.active){
				    myboard.SetActiveRecursively(true);
				}
			}
			// Shows the unlocked panel when the current board is owned and the lock panel when it
			// is not.
			if(UIGlobal.hasCurrentSkate){
				if(lockboard.active){
					lockboard.SetActiveRecursively(false);
				}
				if(!unlockedboard.active){
				     unlockedboard.SetActiveRecursively(true);
				}
			}else{
				if(!lockboard.active){
					lockboard.SetActiveRecursively(true);
				}
				if(unlockedboard != null && unlockedboard){
				  unlockedboard.SetActiveRecursively(false);
				}
			}
			int sc = Global.getSkateCount();
			// Owning one board while viewing own boards hides the arrows and centres board 0; if
			// the previous board was another one, board 0 eases in and the previous board eases
			// out to the left slot.
			if(sc == 1 && !allBoard){
				if(lastskate.active){
					lastskate.SetActiveRecursively(false);
				}
				if(nextskate.active){
					nextskate.SetActiveRecursively(false);
				}
				int ns = 0;
				if(instance.skates[ns] == null){
				    instance.skates[ns] = (GameObject)Instantiate(Resources.Load("s" + ns));
				    instance.skates[ns].transform.position =  Vector3.Lerp(skatecenter, skateleft, 0.5f);
			    }
				if(instance.skates[UIGlobal.last_skate_no] == null){
					instance.skates[UIGlobal.last_skate_no] = (GameObject)Instantiate(Resources.Load("s" + UIGlobal.last_skate_no));
					instance.skates[UIGlobal.last_skate_no].transform.position =  skateleft;
				}
				if(UIGlobal.last_skate_no > 0){
				    skates[ns].transform.position = Vector3.Lerp(skates[ns].transform.position, skatecenter, fan_v);
				}else{
				     skates[ns].transform.position = skatecenter;
				}
				if(UIGlobal.last_skate_no > 0){
                    skates[UIGlobal.last_skate_no].transform.position = Vector3.Lerp(skates[UIGlobal.last_skate_no].transform.position, skateleft, fan_v);
				}
			}else{
				if(!lastskate.active){
					lastskate.SetActiveRecursively(true);
				}
				if(!nextskate.active){
					nextskate.SetActiveRecursively(true);
				}
				// Normal carousel: the selected board eases to center and the previous one eases
				// out to the side opposite the browse direction.
				int next = UIGlobal.skate_no;
				if(instance.skates[next] == null){
				    instance.skates[next] = (GameObject)Instantiate(Resources.Load("s" + next));
				    instance.skates[next].transform.position =  Vector3.Lerp(skatecenter, skateleft, 0.5f);
			    }
				if(instance.skates[UIGlobal.last_skate_no] == null){
					instance.skates[UIGlobal.last_skate_no] = (GameObject)Instantiate(Resources.Load("s" + UIGlobal.last_skate_no));
					instance.skates[UIGlobal.last_skate_no].transform.position =  skateleft;
				}
				if(instance.skates[UIGlobal.lastlast_skate_no] == null){
					instance.skates[UIGlobal.lastlast_skate_no] = (GameObject)Instantiate(Resources.Load("s" + UIGlobal.lastlast_skate_no));
				}
				skates[next].transform.position = Vector3.Lerp(skates[next].transform.position, skatecenter, fan_v);
				if(UIGlobal.skate_move_left){
                    skates[UIGlobal.last_skate_no].transform.position = Vector3.Lerp(skates[UIGlobal.last_skate_no].transform.position, skateright, fan_v);
				}else{
					skates[UIGlobal.last_skate_no].transform.position = Vector3.Lerp(skates[UIGlobal.last_skate_no].transform.position, skateleft, fan_v);
				}
				// A board from two steps back that is neither shown board is snapped to the world
				// origin.
				if(UIGlobal.lastlast_skate_no != UIGlobal.last_skate_no && UIGlobal.lastlast_skate_no != next){
					skates[UIGlobal.lastlast_skate_no].transform.position = Vector3.zero;
				}
			}
			
			break;
		case UIGlobal.PAGE_PARK:
		
			// Reactivating the top or bottom panel refreshes the park details, so the first park
			// frame can refresh twice.
			if(!shangpark.active){
				shangpark.SetActiveRecursively(true);
				changepark_logic.changeParkDetail();
			}
			if(!xiapark.active){
				xiapark.SetActiveRecursively(true);
				changepark_logic.changeParkDetail();
			}
			if(!zuopark.active){
				zuopark.SetActiveRecursively(true);
			}
			if(!youpark.active){
				youpark.SetActiveRecursively(true);
			}
			
			break;
		
		case UIGlobal.PAGE_DAILYGOLD:
			// Daily gold and coin shop popups ease toward the origin while the light2 dimmer fades
			// to black at 0.25 alpha.
			if(!pic_dailygold.active){
				pic_dailygold.SetActiveRecursively(true);
			}
		
			if(!light2.active){
				light2.SetActiveRecursively(true);
			}
			pic_dailygold.transform.position = Vector3.Lerp(pic_dailygold.transform.position, Vector3.zero, fan_v);
			// Alpha blends toward 0.25: from 0 at fan_v 0.08 it reaches 0.02 on the first frame.
			light2.guiTexture.color = new Color(0, 0, 0, light2.guiTexture.color.a * (1 - fan_v) + 0.25f * fan_v);
			break;
		case UIGlobal.PAGE_COINSHOP:
		
			if(!pic_coinshop.active){
				pic_coinshop.SetActiveRecursively(true);
			}
		
			if(!light2.active){
				light2.SetActiveRecursively(true);
			}
			pic_coinshop.transform.position = Vector3.Lerp(pic_coinshop.transform.position, Vector3.zero, fan_v);
			light2.guiTexture.color = new Color(0, 0, 0, light2.guiTexture.color.a * (1 - fan_v) + 0.25f * fan_v);
			break;
		
		// The task rows are filled once, on the frame the popup is activated; reopening the popup
		// rebuilds them because leaving the page deactivates it.
		case UIGlobal.PAGE_DAILYTASK:
		
			if(!pic_dailytask.active){
				pic_dailytask.SetActiveRecursively(true);
				
				// Rows are filled in three passes, over 20 task slots each: tasks with a reward to
				// claim first, then tasks in progress, then finished tasks.
				int show = 0;
				for(int i = 0; i < 20; ++ i){
					if(DTGlobal.dt_phases[i] == DTGlobal.DT_REWARD){
						dtdones[show].active = false;
						golds[show].active = false;
						goldflashs[show].active = true;
						greenbgs[show].active = true;
						task_texts[show].guiText.text = DTGlobal.dt_names[i];
						task_texts[show].transform.position = new Vector3(task_texts[show].transform.position.x, task_texts[show].transform.position.y, 1);
						coins[show].transform.position = new Vector3(coins[show].transform.position.x, coins[show].transform.position.y, 3);
						stars[show].transform.position = new Vector3(stars[show].transform.position.x, stars[show].transform.position.y, 3);
						// The z values set draw order among GUI elements: claimable and
						// in-progress rows sit at 1 and 3, finished rows at 0.3.
						reward_texts[show].transform.position = new Vector3(reward_texts[show].transform.position.x, reward_texts[show].transform.position.y, 3);
						// The reward is shown with two zeros appended, so a task reward of 5 reads
						// "+500".
						reward_texts[show].guiText.text = "    +100           +" + DTGlobal.dt_rewards[i] + "00";
						DTGlobal.dt_show[show] = i;
						show ++;
					}
				}
				for(int i = 0; i < 20; ++ i){
					// The in-progress pass stops adding rows once every row in dtdones is taken.
					if(DTGlobal.dt_phases[i] == DTGlobal.DT_DOING && show < dtdones.Length){
						dtdones[show].active = false;
						golds[show].transform.position = new Vector3(golds[show].transform.position.x, golds[show].transform.position.y, 1);
						goldflashs[show].active = false;
						greenbgs[show].active = false;
						// In-progress rows show the task name with its current count on a second
						// line.
						task_texts[show].guiText.text = DTGlobal.dt_names[i] + "\n" + mission_controller.getTheDTCount(i);
						task_texts[show].transform.position = new Vector3(task_texts[show].transform.position.x, task_texts[show].transform.position.y, 1);
						coins[show].transform.position = new Vector3(coins[show].transform.position.x, coins[show].transform.position.y, 3);
						stars[show].transform.position = new Vector3(stars[show].transform.position.x, stars[show].transform.position.y, 3);
						reward_texts[show].transform.position = new Vector3(reward_texts[show].transform.position.x, reward_texts[show].transform.position.y, 3);
						reward_texts[show].guiText.text = "    +100           +" + DTGlobal.dt_rewards[i] + "00";
						DTGlobal.dt_show[show] = i;
						show ++;
					}
				}
				for(int i = 0; i < 20; ++ i){
					if(DTGlobal.dt_phases[i] == DTGlobal.DT_DONE){
						dtdones[show].active = true;
						golds[show].transform.position = new Vector3(golds[show].transform.position.x, golds[show].transform.position.y, 0.3f);
						goldflashs[show].active = false;
						greenbgs[show].active = false;
						task_texts[show].guiText.text = DTGlobal.dt_names[i];
						task_texts[show].transform.position = new Vector3(task_texts[show].transform.position.x, task_texts[show].transform.position.y, 0.3f);
						coins[show].transform.position = new Vector3(coins[show].transform.position.x, coins[show].transform.position.y, 0.3f);
						stars[show].transform.position = new Vector3(stars[show].transform.position.x, stars[show].transform.position.y, 0.3f);
						reward_texts[show].transform.position = new Vector3(reward_texts[show].transform.position.x, reward_texts[show].transform.position.y, 0.3f);
						reward_texts[show].guiText.text = "    +100           +" + DTGlobal.dt_rewards[i] + "00";
						DTGlobal.dt_show[show] = i;
						show ++;
					}
				}
				// Any of the first four rows left empty are hidden completely.
				for(; show < 4; ++ show){
						dtdones[show].active = false;
						golds[show].active = false;
						goldflashs[show].active = false;
						greenbgs[show].active = false;
						task_texts[show].active = false;
						coins[show].active = false;
						stars[show].active = false;
						reward_texts[show].active = false;
				}
			}
			pic_dailytask.transform.position = Vector3.Lerp(pic_dailytask.transform.position, Vector3.zero, fan_v);
			break;
		
	   case UIGlobal.PAGE_EXIT:
			// The exit ad request happens once, on the frame the dialog is activated, and only
			// without ad-free.
			if(!pic_exit.active){
				pic_exit.SetActiveRecursively(true);
				if(GameController.currentActivity != null && !GameController.currentActivity.Call<bool>("isAdFree")){
			       GameController.currentActivity.Call("_internalShowFullScreenSmallExit");
				   
				}
			}
		
			if(!light2.active){
				light2.SetActiveRecursively(true);
			}
			pic_exit.transform.position = Vector3.Lerp(pic_exit.transform.position, Vector3.zero, fan_v);
			// The exit dialog dims further than the other popups, to 0.375 alpha.
			light2.guiTexture.color = new Color(0, 0, 0, light2.guiTexture.color.a * (1 - fan_v) + 0.375f * fan_v);
			
			// Rechecked every frame: exit_ad is shown while the small full-screen ad is visible,
			// and exit_noad is shown otherwise.
			if(GameController.currentActivity != null && !GameController.currentActivity.Call<bool>("isAdFree") && GameController.currentActivity.Call<bool>("internalIsFullScreenSmallShowing")){
				if(!exit_ad.active){
					exit_ad.SetActiveRecursively(true);
				}
				if(exit_noad.active){
					exit_noad.SetActiveRecursively(false);
				}
			}else{
				
				if(exit_ad.active){
					exit_ad.SetActiveRecursively(false);
				}
				if(!exit_noad.active){
					exit_noad.SetActiveRecursively(true);
				}
			}
			break;
			
	case UIGlobal.PAGE_ACHIEVEMENT:
		    if(!pic_achievement.active){
				pic_achievement.SetActiveRecursively(true);
			}
		    // Opening achievements resets the list camera to the top and stops any scroll speed
		    // left over.
		    if(!uicamera.active){
				uicamera.transform.position = Vector3.zero;
				slip_v = 0;
				uicamera.SetActiveRecursively(true);
			}
			if(!uicamera2.active){
				uicamera2.SetActiveRecursively(true);
			}
			if(!light2.active){
				light2.SetActiveRecursively(true);
			}
			light2.guiTexture.color = new Color(0, 0, 0, light2.guiTexture.color.a * (1 - fan_v) + 0.25f * fan_v);
		break;
		case UIGlobal.PAGE_TEACH:
		    // Entering help destroys the daily gold popup for the rest of the scene, which also
		    // stops it from opening again from home.
		    if(pic_dailygold != null){
				Destroy(pic_dailygold);
				Resources.UnloadUnusedAssets();
			}
		    // The help frame is instantiated once and the arrow buttons are found by name inside
		    // it, so lastteach and nextteach point at that instance.
		    if(pic_teach == null){
				pic_teach = (GameObject)Instantiate(Resources.Load("pic_help"), Vector3.zero, Quaternion.LookRotation(Vector3.forward, Vector3.up));
			    lastteach = GameObject.Find("lastteach");
				nextteach = GameObject.Find("nextteach");
			}
			if(!pic_teach.active){
				pic_teach.SetActiveRecursively(true);
			}
			if(!light2.active){
				light2.SetActiveRecursively(true);
			}
			light2.guiTexture.color = new Color(0, 0, 0, light2.guiTexture.color.a * (1 - fan_v) + 0.25f * fan_v);
			// teach_no counts from 1, so page n lives in teaches[n - 1] and loads from Resources
			// "teach" plus n.
			if(teaches[UIGlobal.teach_no - 1] == null){
				teaches[UIGlobal.teach_no - 1] = (GameObject)Instantiate(Resources.Load("teach" + UIGlobal.teach_no), Vector3.zero, Quaternion.LookRotation(Vector3.forward, Vector3.up));
			}
			if(!teaches[UIGlobal.teach_no - 1].active){
				teaches[UIGlobal.teach_no - 1].SetActiveRecursively(true);
				Resources.UnloadUnusedAssets();
			}
			if(teaches[UIGlobal.last_teach_no - 1] == null){
				teaches[UIGlobal.last_teach_no - 1] = (GameObject)Instantiate(Resources.Load("teach" + UIGlobal.last_teach_no), Vector3.zero, Quaternion.LookRotation(Vector3.forward, Vector3.up));
			}
			// The previous help page is destroyed right after it is shown or created, so at most
			// the current page stays loaded; when last_teach_no equals teach_no the page just
			// shown is destroyed.
			if(teaches[UIGlobal.last_teach_no - 1].active){
				teaches[UIGlobal.last_teach_no - 1].SetActiveRecursively(false);
				Destroy(teaches[UIGlobal.last_teach_no - 1]);
			}
			// The back arrow is hidden on page 1 and the forward arrow on page 7, which limits
			// paging to 1 through 7.
			if(UIGlobal.teach_no == 1){
				if(lastteach.active){
					lastteach.SetActiveRecursively(false);
				}
			}else{
				if(!lastteach.active){
				    lastteach.SetActiveRecursively(true);
				}
			}
			if(UIGlobal.teach_no == 7){
				if(nextteach.active){
					nextteach.SetActiveRecursively(false);
				}
			}else{
				if(!nextteach.active){
					nextteach.SetActiveRecursively(true);
				}
			}
			break;
			
			case UIGlobal.PAGE_TEAM:
		    if(!pic_team.active){
				pic_team.SetActiveRecursively(true);
			}
			if(!light2.active){
				light2.SetActiveRecursively(true);
			}
			light2.guiTexture.color = new Color(0, 0, 0, light2.guiTexture.color.a * (1 - fan_v) + 0.25f * fan_v);
			break;
			case UIGlobal.PAGE_DISCOUNT:
		    if(!pic_discount.active){
				pic_discount.SetActiveRecursively(true);
			}
			if(!light2.active){
				light2.SetActiveRecursively(true);
			}
			light2.guiTexture.color = new Color(0, 0, 0, light2.guiTexture.color.a * (1 - fan_v) + 0.25f * fan_v);
			break;
		case UIGlobal.PAGE_RATE:
				if(!pic_rate.active){
				    pic_rate.SetActiveRecursively(true);
					// Each time the rate popup opens, the saved rate counter drops by one and is
					// written to PlayerPrefs at once.
					Global.rate --;
					PlayerPrefs.SetInt("rate", Global.rate);
					PlayerPrefs.Save();
			}
			if(!light2.active){
				light2.SetActiveRecursively(true);
			}
			light2.guiTexture.color = new Color(0, 0, 0, light2.guiTexture.color.a * (1 - fan_v) + 0.25f * fan_v);
			break;
		}
		//过去的page
		switch(UIGlobal.lastpage){
		case UIGlobal.PAGE_NONE:
			break;
		case UIGlobal.PAGE_HOME:
			// Leaving home plays each intro animation's exit move, alternating left and right, and
			// hides the panels.
			if(instance.homedonghua1.gameObject.active){
				instance.homedonghua1.moveLeft();
			}
			disshow(homedonghua1.gameObject, Vector3.left);
			if(instance.homedonghua2.gameObject.active){
				instance.homedonghua2.moveRight();
			}
			disshow(homedonghua2.gameObject, Vector3.right);
			if(instance.homedonghua3.gameObject.active){
				instance.homedonghua3.moveLeft();
			}
		   disshow(homedonghua3.gameObject, Vector3.left);
			if(instance.homedonghua4.gameObject.active){
				instance.homedonghua4.moveRight();
			}
		   disshow(homedonghua4.gameObject, Vector3.right);
		   disshow(shang, s);
		   disshow(you, y);
		   disshow(xia, x);
			break;
		case UIGlobal.PAGE_SKATEBOARD:
		        // Destroys all 19 board instances; each destroy is followed by an asset unload.
		        for(int i = 0; i < 19;i ++){
		              if(instance.skates[i] != null){
			             Destroy(instance.skates[i]);
						Resources.UnloadUnusedAssets();
			           }
	            }
			disshow(you_skateboard, y);
			disshow(zuo_skateboard, z);
			break;
		case UIGlobal.PAGE_PARK:
		   disshow(shangpark, s);
		   disshow(xiapark, x);
		   disshow(zuopark, - Vector3.right);
		   disshow(youpark, Vector3.right);
			break;
		case UIGlobal.PAGE_SHOP:
		   disshow(youshop2, y);
		   disshow(zuoshop2, z);
		// Going from shop to buy keeps the main shop panels visible under the buy view; only the
		// secondary panels and eyes go away.
		if(UIGlobal.page != UIGlobal.PAGE_BUY){
		   disshow(youshop, y);
		   disshow(zuoshop, z);
		}
		for(int i = 0; i < eyes.Length; ++ i){
			if(eyes[i].gameObject.active){
				eyes[i].gameObject.active = false;
			}
		}
			break;
		
		case UIGlobal.PAGE_BUY:
		   // When leaving buy, the lock icon shows if the player's level is below the rank the
		   // board needs.
		   if(!skatelock.active && Global.level < Global.skateLockRank[UIGlobal.skatetobuy_id]){
				skatelock.SetActiveRecursively(true);
		   }
		   // Eases the chosen board back to its shop pose until it is within 0.0001 of the stored
		   // position, then marks it still so the easing stops.
		   if(!UIGlobal.still  && Vector3.Distance(UIGlobal.skatetobuy.transform.position, UIGlobal.skatetobuyOldpos) > 0.0001f){
		      
		      disshow(xiashow, x);
		      skatelock.SetActiveRecursively(false);
		      UIGlobal.skatetobuy.transform.localPosition = Vector3.Lerp(UIGlobal.skatetobuy.transform.localPosition, UIGlobal.skatetobuyOldpos, fan_v);
		      UIGlobal.skatetobuy.transform.localRotation = Quaternion.Slerp(UIGlobal.skatetobuy.transform.localRotation, UIGlobal.skatetobuyOldrot, fan_v);
		      // Once the dimmer fades out, it is turned off and the lock glasses are reset by
		      // closing the selected one.
		      if(light2.guiTexture.color.a > 0.001f){
		       light2.guiTexture.color = new Color(0, 0, 0, light2.guiTexture.color.a * (1 - fan_v));
		      }else{
				  if(light2.active){
				     light2.active = false;
					 dealGlass(false);
				  }
		         
		      }
		   }else{
		      UIGlobal.still = true;
		   }
		if(UIGlobal.page != UIGlobal.PAGE_SHOP){
		   disshow(youshop, y);
		   disshow(zuoshop, z);
		}
		
			break;
		case UIGlobal.PAGE_SOUND:
			disshow(pic_sound, s);
			// Fades multiply alpha by (1 - fan_v) each frame: from 0.25 at fan_v 0.08 it takes
			// about 66 frames, near 1.1 s at 60 fps, to drop below 0.001 and deactivate.
			if(light2.guiTexture.color.a > 0.001f){
		      light2.guiTexture.color = new Color(0, 0, 0, light2.guiTexture.color.a * (1 - fan_v));
		     }else{
		      light2.active = false;
		     }
		break;
		case UIGlobal.PAGE_DAILYGOLD:
		   if(pic_dailygold != null){
			 disshow(pic_dailygold, Vector3.up);
		  }
		   if(light2.guiTexture.color.a > 0.001f){
		      light2.guiTexture.color = new Color(0, 0, 0, light2.guiTexture.color.a * (1 - fan_v));
		    }else{
		      light2.active = false;
		    }
		break;
		case UIGlobal.PAGE_COINSHOP:
		   disshow(pic_coinshop, Vector3.up);
		   if(light2.guiTexture.color.a > 0.001f){
		      light2.guiTexture.color = new Color(0, 0, 0, light2.guiTexture.color.a * (1 - fan_v));
		     }else{
		      light2.active = false;
		     }
		 
		break;
		      
		case UIGlobal.PAGE_DAILYTASK:
		     disshow(pic_dailytask, Vector3.up);
		     break;
		case UIGlobal.PAGE_EXIT:
		     disshow(pic_exit, Vector3.up);
		
		   if(light2.guiTexture.color.a > 0.001f){
		      light2.guiTexture.color = new Color(0, 0, 0, light2.guiTexture.color.a * (1 - fan_v));
		     }else{
		      light2.active = false;
		     }
		     break;
		case UIGlobal.PAGE_ACHIEVEMENT:
		
		    if(pic_achievement.active){
				pic_achievement.SetActiveRecursively(false);
			}
			
			if(uicamera.active){
				uicamera.SetActiveRecursively(false);
			}
			if(uicamera2.active){
				uicamera2.SetActiveRecursively(false);
			}
			if(light2.guiTexture.color.a > 0.001f){
		      light2.guiTexture.color = new Color(0, 0, 0, light2.guiTexture.color.a * (1 - fan_v));
		     }else{
		      light2.active = false;
		     }
		     break;
		// Leaving help only hides the frame and pages; they are destroyed later when home is
		// reached.
		case UIGlobal.PAGE_TEACH:
		if(pic_teach != null){
			if(pic_teach.active){
				pic_teach.SetActiveRecursively(false);
				for(int i = 0; i < teaches.Length; ++ i){
					if(teaches[i] != null){
						if(teaches[i].active){
							teaches[i].SetActiveRecursively(false);
						}
					}
				}
			}
		}
			if(light2.guiTexture.color.a > 0.001f){
		      light2.guiTexture.color = new Color(0, 0, 0, light2.guiTexture.color.a * (1 - fan_v));
		     }else{
		      light2.active = false;
		     }
		     break;
		case UIGlobal.PAGE_TEAM:
		    if(pic_team.active){
				pic_team.SetActiveRecursively(false);
			
			}
		     break;
		case UIGlobal.PAGE_DISCOUNT:
		    if(pic_discount.active){
				pic_discount.SetActiveRecursively(false);
			
			}
		   if(light2.guiTexture.color.a > 0.001f){
		      light2.guiTexture.color = new Color(0, 0, 0, light2.guiTexture.color.a * (1 - fan_v));
		     }else{
		      light2.active = false;
		     }
		     break;
		case UIGlobal.PAGE_RATE:
		    if(pic_rate.active){
				pic_rate.SetActiveRecursively(false);
			}
		   if(light2.guiTexture.color.a > 0.001f){
		      light2.guiTexture.color = new Color(0, 0, 0, light2.guiTexture.color.a * (1 - fan_v));
		     }else{
		      light2.active = false;
		     }
		     break;
		}
	
		
	}
	/// <summary>
	/// Shows each lock glass from index 1 up only for boards not owned, then turns the selected
	/// board's glass open or closed by open_angle.
	/// </summary>
	void dealGlass(bool open){
		for(int i = 1; i < glasses.Length; ++ i){
			glasses[i].active = ! Global.hasSkate(i);
		}
		if(open){
			glasses[UIGlobal.skatetobuy_id].transform.Rotate(Vector3.forward * open_angle);
		}else{
			glasses[UIGlobal.skatetobuy_id].transform.Rotate(- Vector3.forward * open_angle);
		}
	}
	
	/// <summary>
	/// Deactivates obj and its children if it is active; hiding the exit dialog also hides the
	/// small full-screen ad without ad-free.
	/// </summary>
	void disshow(GameObject obj, Vector3 aim){
		if(obj.active
		  ){
			obj.SetActiveRecursively(false);
			if(GameController.currentActivity != null && !GameController.currentActivity.Call<bool>("isAdFree") && obj == pic_exit){
				GameController.currentActivity.Call("_internalHideFullScreenSmall");
			}
		}
	}
	bool af = false;
	
	public GameObject [] flycoins;
	public GameObject uiflycoin;
	int coinno = 0;
	int money;
	
	/// <summary>
	/// Starts the coin animation at pos: one coin is revealed every 0.1 s, and the gold total is
	/// credited only at the end.
	/// </summary>
	public void fly(int money, Vector3 pos){
		this.money = money;
		uiflycoin.transform.position = pos;
		  InvokeRepeating(name_flyacoin, 0, 0.1f);
	}
	
	/// <summary>
	/// Each tick reveals the next coin and updates the gold text proportionally; the tick after the
	/// last coin credits the gold and stops repeating.
	/// </summary>
	void flyacoin(){
		
		if(coinno < flycoins.Length){
			
			flycoins[coinno].active = true;
			coinno ++;
			// Displayed value is gold times 100 plus the share earned so far: with gold 12, money
			// 5 and 10 coins, after 3 coins it reads 1200 + 3 * 500 / 10 = 1350.
			gold_text.show_text = (Global.gold * 100 + (int)(coinno * (money * 100f)/flycoins.Length)).ToString();
			gold_text.use = false;
			
		}else{
			// The real balance changes only here, after every coin has been shown; coinno is reset
			// so the next fly call starts from the first coin.
			Global.addGold(money);
			gold_text.use = true;
			coinno = 0;
			CancelInvoke(name_flyacoin);
		}
	}
}
