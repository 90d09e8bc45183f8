/*
 * One MonoBehaviour script is attached to many menu GUITextures, and each instance's GameObject
 * name picks what it does. Start caches the name, the texture, the music player and the page
 * controller, and the "changepark" instance lays out the park cards around the current park.
 * Update detects a press and a release on the instance's texture, by mouse or by the first touch,
 * plays a click sound, then branches on the name to change pages through UIGlobal, step through
 * parks and skates, spend gold through Global, or call the host activity. The press stores downPos
 * and the release stores upPos, so swipes can be told apart from taps. After a go button sets
 * letsgo, later frames wait for the button sound to end, save the choices and load a level. Static
 * fields such as mission, sence and dailyGoldGotten are shared by every instance.
 */
using UnityEngine;

public class logic : MonoBehaviour {
	
	/// <summary>
	/// One-based achievement index for the "achieve" instance; the code subtracts 1 before indexing
	/// the title arrays.
	/// </summary>
	public int achieve_no;
	/// <summary>
	/// Row slot of a daily-task entry. It indexes DTGlobal.dt_show, the per-row arrays on pc and
	/// the four-entry get1 table, so it must be 0 to 3.
	/// </summary>
	public int dealmission_no;
	
	public GUITexture music1;
	public GUITexture music2;
	public GUITexture music3;
	public GUITexture music4;
	public GUITexture music5;
	public GUITexture music6;
	
	public GUITexture sound1;
	public GUITexture sound2;
	public GUITexture sound3;
	public GUITexture sound4;
	public GUITexture sound5;
	public GUITexture sound6;
	
	public GameObject[] parks;
	public GameObject[] locks;
	public GameObject[] skatesbackup;
	public GameObject[] dones;
	public GUIText parkno_text;
	public GUIText parkname_text;
	public GUIText class_text;
	public GUIText mpn_text;
	public GUIText parkprice_text;
	public GUIText parkprice_shadow;
	/// <summary>
	/// Base position of the park card stack. Each card sits 0.1 units lower for every slot it is
	/// offset from the current park.
	/// </summary>
	private Vector3 parktop = new Vector3(-1.53f, 1.7f, -10.166f);
	
	public GameObject mp;
	public GameObject open;
	public GameObject close;
	public GameObject unlock;
	public GameObject buypark;
	public GameObject gobt;
	
	public GameObject dt;
	public GameObject[] stars;
	public GameObject[] round_texts;
	public GameObject[] round_bgs;
	public GameObject done;
	public Font whitefont;
	public Font greyfont;
	public GameObject text4;
	public Texture yellowstar;
	public Texture greystar;
	
	/// <summary>
	/// Static copy of UIGlobal.park_no, taken in changeParkDetail and used for the
	/// mission-completion lookups.
	/// </summary>
	private static int sence = 0;
	public GUITexture musicicon;
	public GUITexture mfxicon;
	
	private page_controller pc;
	
	public 	page_controller pc2;
	
	private string name_go = "go";
	private MusicPlayer player;
	/// <summary>
	/// Set when a touch begins on this texture. A touch release only counts while it is true, and
	/// each accepted release clears it. The mouse path ignores it.
	/// </summary>
	bool ready;
	
	#region name
	private static string name_buttoncentter_play="buttoncentter_play";
	private static string name_home = "home";
	private static string name_arrowR="arrowR";
	private static string name_arrowL="arrowL";
	private static string name_changepark="changepark";
	private static string name_topark="topark";
	private static string name_turnover="turnover";
	private static string name_shopL="shopL";
	private static string name_shopR="shopR";
	private static string name_toshop="toshop";
	private static string name_changedir="changedir";
	private static string name_lastpage="lastpage";
	private static string name_gobg="gobg";
	private static string name_daybg="daybg";
	private static string name_buyskate="buyskate";
	private static string name_buyboard="buyboard";
	private static string name_todailytask="todailytask";
	private static string name_buypark="buypark";
	private static string name_moregames="moregames";
	private static string name_rate="rate";
	private static string name_coinbg1="coinbg1";
	private static string name_coinbg2="coinbg2";
	private static string name_coinbg3="coinbg3";
	private static string name_coinbg4="coinbg4";
	private static string name_coinbg5="coinbg5";
	private static string name_coinbg6="coinbg6";
	private static string name_music="music";
	private static string name_exit="exit";
	private static string name_lastpark="lastpark";
	private static string name_nextpark="nextpark";
	private static string name_toselectboard="toselectboard";
	private static string name_nextmission="nextmission";
	private static string name_lastmission="lastmission";
	private static string name_scoinbg1="scoinbg1";
	private static string name_scoinbg2="scoinbg2";
	private static string name_achievement="achievement";
	private static string name_lastteach="lastteach";
	private static string name_nextteach="nextteach";
	private static string name_help="help";
	private static string name_toteam="toteam";
	private static string name_so="so";
	private static string name_buy="buy";
	private static string name_torate="torate";
	private static string name_achieve="achieve";
	private static string name_dealmission="dealmission";
	private static string name_goldflash="goldflash";
	private static string name_day="day";
	private static string name_days="days";
	private static string name_topbot="topbot";
	#endregion
	
	/// <summary>
	/// Static 1..5 position within the current group of five missions. changeParkDetail computes
	/// it, and the nextmission and lastmission buttons step it.
	/// </summary>
	public static int mission = 1;
	/// <summary>
	/// Indexed by UIGlobal.shopdir after a shop turn. It has four entries, so shopdir must stay in
	/// 0..3.
	/// </summary>
	private static string[] classname = new string[]{"INDOOR SKATE", 
		"TIDDLER SKATE", 
		"SPECIAL SKATE", 
		"MONTAIN SKATE"
	};
	private GUITexture _guiTexture;
	private string _name;
	/// <summary>
	/// Coins awarded by getDailyGold, indexed by Global.done.
	/// </summary>
	private static int[] dailygold = new int[] {
		0,1, 3, 5, 7, 9, 11, 13, 15, 17
	};
	public static bool parkinit = false;
	/// <summary>
	/// Static, so the daily claim happens at most once while the app runs, whichever instance
	/// triggers it.
	/// </summary>
	private static bool dailyGoldGotten = false;
	
	#region DT
	/// <summary>
	/// PlayerPrefs keys under which the todailytask button saves the mission_controller task
	/// counters.
	/// </summary>
	public static string name_dt0_count = "dt0_count";
	public static string name_dt1_count = "dt1_count";
	public static string name_dt3_count = "dt3_count";
	public static string name_dt4_count = "dt4_count";
	public static string name_dt5_count = "dt5_count";
	public static string name_dt10_count = "dt10_count";
	public static string name_dt14_count = "dt14_count";
	#endregion
	
	#region method_name
	/// <summary>
	/// Method names passed to GameController.currentActivity.Call.
	/// </summary>
	private static string method_moregames = "internalMoreGames";
	private static string method_rate = "internalDirectToMarket";
	private static string method_purchase = "buy";
	#endregion
	
	/// <summary>
	/// The "daybg" instance stores itself in the static daybg_instance_logic so other code can
	/// reach it.
	/// </summary>
	void Start() {
		_name = name;
		_guiTexture = guiTexture;
		player = GameObject.Find("musicplayer").GetComponent<MusicPlayer>();
		pc = GameObject.Find("page_controller").GetComponent<page_controller>();
		if ( _name == name_daybg){
			daybg_instance_logic = this;
		}
		if ( _name == name_changepark ){
			for ( int i=0; i<parks.Length; i++){
				// Slot offset is i - park_no + 2, wrapped by parks.Length. For example, with 8
				// cards and park_no 3, card 0 gets -1, which wraps to 7. Every card is raised a
				// further 0.8 units at start.
				int temp = i - UIGlobal.park_no + 2;
				if ( temp<0){
					temp += parks.Length;
				}
				if ( temp > 7){
					temp -= parks.Length;
				}
				parks[i].transform.position = parktop - 0.1f * temp * Vector3.up
						+ 0.8f * Vector3.up;
			}
			changeParkDetail();
		}
		// Keeps menu music silent at load when the music setting is off.
		if ( _name == name_music){
			if ( !Global.music){
				player.source_menu.Stop();
			}
		}
	}
	/// <summary>
	/// Refreshes the automatic park unlocks, the mission number and which of the open, close and
	/// unlock groups is shown for UIGlobal.park_no. It is called from Start, nextPark, lastPark and
	/// after a park purchase.
	/// </summary>
	public void changeParkDetail(){
		sence = UIGlobal.park_no;
		#region 新公园开放
		// Parks 2 and 3 open by themselves once the progress counters at index 1 reach 15 and at
		// index 2 reach 20.
		if ( Global.missions_passed[1] >= 15 && Global.hasPark(2) == false){
			Global.addNewPark(2);
		}
		if ( Global.missions_passed[2] >= 20 && Global.hasPark(3) == false){
			Global.addNewPark(3);
		}
		#endregion
		#region mission
		// The loop does not stop at a gap, so mission ends as one past the highest completed
		// mission among 1..20. Past the park's last mission (15 for park 1, 20 otherwise) it
		// restarts at 1. The result is then folded into 1..5: highest completed 7 gives 8, and
		// (8-1)%5+1 gives 3.
		mission = 1;
		for ( int i=1; i<=20; i++){
			if ( Global.isMissionComplete(sence, i)){
				mission = i + 1;
			}
		}
		if ( (sence == 1 && mission > 15) || mission > 20){
			mission = 1;
		}
		mission = (mission - 1 ) % 5 + 1;
		#endregion
		
		// Owned parks show open and hide close and unlock. Unowned parks show close, plus unlock
		// only when the park number is above 3. Each active check avoids a redundant
		// SetActiveRecursively call.
		if ( Global.hasPark(UIGlobal.park_no)){
			//old park
			if ( unlock.active){
				unlock.SetActiveRecursively(false);
			}
			if ( !open.active){
				open.SetActiveRecursively(true);
			}
			if ( close.active){
				close.SetActiveRecursively(false);
			}
		}else{
			if ( open.active){
				open.SetActiveRecursively(false);
			}
			if ( !close.active){
				close.SetActiveRecursively(true);
			}
			if ( UIGlobal.park_no > 3){
				//new park need unlock
				if ( !unlock.active){
					unlock.SetActiveRecursively(true);
				}
				
			}else{
				//1,2,3 park direct
				if ( unlock.active){
					unlock.SetActiveRecursively(false);
				}
			}
			
		}
	}
	
	/// <summary>
	/// The card at index park_no-1 plays topbot at double speed. The other cards jump straight to
	/// slot i - park_no + 1, which is raised by parks.Length when below 1. Only after that does
	/// UIGlobal.nextPark move park_no.
	/// </summary>
	void nextPark(){
		for ( int i=0; i<parks.Length; i++){
			if ( i + 1 == UIGlobal.park_no){
				parks[i].animation[name_topbot].speed = 2;
				parks[i].animation.Play();
			}else{
				
				int temp = i - UIGlobal.park_no + 1;
				if ( temp < 1 ){
				temp += parks.Length;
				}
				parks[i].transform.position = parktop - 0.1f * temp * Vector3.up;
			}
				
			
		}
		
		UIGlobal.nextPark();
		changeParkDetail();
	}
	
	void lastPark(){
		for ( int i=0; i<parks.Length; i++){
			// Selects the card two before park_no modulo 8. For example, park_no 1 picks index 7.
			// That card plays topbot backwards from the clip's end at speed -2.
			if ( ( i + 2 ) % 8 == UIGlobal.park_no % 8){
				parks[i].animation[name_topbot].time = parks[i].animation[name_topbot].clip.length;
				parks[i].animation[name_topbot].speed = -2;
				parks[i].animation.Play();
			}else{
				
				int temp = i - UIGlobal.park_no + 2;
				if ( temp < 1 ){
					temp += parks.Length;
				}else if ( temp > 7 ){
					temp -= parks.Length;
				}
				// The other cards are placed one slot lower (temp + 1), using the same wrap into
				// range as Update.
				parks[i].transform.position = parktop - 0.1f * (temp + 1) * Vector3.up;
			}
				
			
		}
		
		UIGlobal.lastPark();
		changeParkDetail();
	}
	void nextSkate(){
		nextSkate(false);
	}
	/// <summary>
	/// The locked flag goes to UIGlobal. The skate prefab "s" + skate_no is loaded from Resources
	/// only the first time it is needed. It is placed at pc.skateleft and turned upright about its
	/// own forward axis.
	/// </summary>
	void nextSkate(bool locked){
		UIGlobal.nextSkate(locked);
		if ( pc.skates[UIGlobal.skate_no] == null){
			pc.skates[UIGlobal.skate_no] = (GameObject)Instantiate(Resources.Load("s" + UIGlobal.skate_no));
		}
		pc.skates[UIGlobal.skate_no].transform.position = pc.skateleft;
		pc.skates[UIGlobal.skate_no].transform.rotation=Quaternion.LookRotation(pc.skates[UIGlobal.skate_no].transform.forward,Vector3.up);
	}
	void lastSkate(){
		lastSkate(false);
	}
	/// <summary>
	/// Mirror of nextSkate: the skate enters from pc.skateright.
	/// </summary>
	void lastSkate(bool locked){
		UIGlobal.lastSkate(locked);
		if ( pc.skates[UIGlobal.skate_no] == null){
			pc.skates[UIGlobal.skate_no] = (GameObject)Instantiate(Resources.Load("s" + UIGlobal.skate_no));
		}
		pc.skates[UIGlobal.skate_no].transform.position = pc.skateright;
		pc.skates[UIGlobal.skate_no].transform.rotation=Quaternion.LookRotation(pc.skates[UIGlobal.skate_no].transform.forward,Vector3.up);
	}
	
	private Vector2 downPos;
	private Vector2 upPos;
	private bool letsgo = false;
	void Update () {
		// Once go is pressed, input is ignored until the button sound ends. Then park and skate
		// are saved and a level is loaded: course mode loads "unity02", park 1 loads "unity02",
		// park 2 loads "unity01", and higher parks load "unity0" followed by the park number.
		if ( letsgo){
			if ( ! player.button.isPlaying){
				PlayerPrefs.SetInt("park_no", UIGlobal.park_no);
				PlayerPrefs.SetInt("skate_no", UIGlobal.skate_no);
				PlayerPrefs.Save();
				if ( CourseGlobal.course){
					Global.LoadLevel("unity02");
				}else{
					if ( UIGlobal.park_no <= 2){
						Global.LoadLevel("unity0" + (3 - UIGlobal.park_no));
					}else{
						Global.LoadLevel("unity0" + UIGlobal.park_no);
					}
				}
			}
			return;
		}
		// Cards whose animation has finished snap to slot temp + 1. With 8 cards and park_no 1,
		// card 0 gets 0, then 8, then 0 again, so it lands in slot 1 at the top and card 1 lands
		// in slot 2.
		if ( _name == name_changepark ){
			for ( int i=0; i<parks.Length; i++){
				if ( !parks[i].animation.isPlaying){
					int temp = i - UIGlobal.park_no + 1;
					if ( temp < 1){
						temp += parks.Length;
					}
					if ( temp > 7){
						temp -= parks.Length;
					}
					parks[i].transform.position = parktop - 0.1f * (temp + 1) * Vector3.up;
				}
			}
		}
		
		// A mouse press must hit this texture, but any touch that begins anywhere enters here. The
		// hit test for touches happens inside, for the sound and for ready.
		if ( (Input.GetMouseButtonDown(0) 
			&& guiTexture.HitTest(Input.mousePosition))
			|| (Input.touchCount > 0 
					&& Input.GetTouch(0).phase == TouchPhase.Began)
		){
			#region sfx play when touch down button
			if ( Input.GetMouseButtonDown(0) 
					|| (Input.touchCount > 0 
					&& guiTexture.HitTest(Input.GetTouch(0).position))) {
				// turnover and changepark get no press sound; their sounds, if any, are chosen on
				// release.
				if ( _name != name_turnover
						&& _name != name_changepark){
					MusicPlayer.Play(player.button, player.qt_button_click_on);
				}
			}
			#endregion
			// The press point is kept so the release can measure the horizontal swipe distance.
			if ( Input.touchCount > 0){
				downPos = Input.GetTouch(0).position;
			}else{
				downPos = Input.mousePosition;
			}
			if ( Input.touchCount > 0){
				if (  guiTexture.HitTest(Input.GetTouch(0).position)){
					ready = true;
				}else{
					ready = false;
				}
			}
		}else if ( (Input.GetMouseButtonUp(0) 
			&& guiTexture.HitTest(Input.mousePosition))
			|| (ready && Input.touchCount > 0 
					&& Input.GetTouch(0).phase == TouchPhase.Ended
					&& guiTexture.HitTest(Input.GetTouch(0).position))){
			#region sfx play when touch up button
			// Clearing ready means one touch yields only one action. The generic release click is
			// skipped while the button source is still playing.
			ready = false;
			if ( _name == name_toshop){
				//懒得判断了
				MusicPlayer.Play(player.button, player.qt_menu_shop_click);
			}else if ( _name == name_turnover){
				//do not play sound
			}else if ( _name == name_changepark){
				MusicPlayer.Play(player.button, player.qt_stage_change);
			}else{
				if ( ! player.button.isPlaying ){
					MusicPlayer.Play(player.button, player.qt_button_click_off);
				}
			}
			#endregion
			if ( Input.touchCount > 0){
				upPos = Input.GetTouch(0).position;
			}else{
				upPos = Input.mousePosition;
			}
			
			if ( _name == name_buttoncentter_play){
				// Entering the park page reformats the daily tasks, then restores them, through
				// DTGlobal.
				UIGlobal.setPage(UIGlobal.PAGE_PARK);
				DTGlobal.format();
				DTGlobal.recover();
			}else if ( _name == name_daybg){
				getDailyGold();
			}else if ( _name == name_home){
				UIGlobal.setPage(UIGlobal.PAGE_HOME);
			}else if ( _name == name_topark){
				// Falls back to park 1 when the remembered park is not owned.
				if ( ! Global.hasPark(UIGlobal.park_no)){
					UIGlobal.park_no = 1;
				}
				UIGlobal.setPage(UIGlobal.PAGE_PARK);
			}else if ( _name == name_toshop){
				// Toggles between all boards and owned boards, then steps the skate once, forward
				// when allBoard becomes true and backward otherwise, passing the new value as the
				// locked flag.
				page_controller.allBoard = !page_controller.allBoard;
				if ( page_controller.allBoard){
					nextSkate(page_controller.allBoard);
				}else{
					lastSkate(page_controller.allBoard);
				}
				
			}else if ( _name == name_lastpage){
				// Back from a buy or coin-shop visit: from the shop it goes to the skateboard
				// page, and from elsewhere it goes to the shop. Otherwise it returns to
				// UIGlobal.lastpage.
				if ( UIGlobal.lastpage==UIGlobal.PAGE_BUY 
						|| UIGlobal.lastpage == UIGlobal.PAGE_COINSHOP){
					if ( UIGlobal.page==UIGlobal.PAGE_SHOP){
						UIGlobal.setPage(UIGlobal.PAGE_SKATEBOARD);
					}else{
						UIGlobal.setPage(UIGlobal.PAGE_SHOP);
					}
				}else{
					UIGlobal.setPage(UIGlobal.lastpage);
				}
				
			}else if ( _name==name_arrowL){
				// The displayed skate number wraps within 1..Global.getSkateCount().
				lastSkate();
				skateno_text.no --;
				if ( skateno_text.no < 1){
					skateno_text.no = Global.getSkateCount();
				}
			}else if ( _name == name_arrowR){
				nextSkate();
				skateno_text.no ++;
				if ( skateno_text.no > Global.getSkateCount()){
					skateno_text.no = 1;
				}
			}else if ( _name == name_changepark ){
				// A release more than 10 pixels right of the press goes to the next park, and more
				// than 10 left goes to the previous one. A shorter move counts as a tap, which
				// opens the skateboard page only for an owned park on the park page.
				if ( upPos.x - downPos.x > 10){
					nextPark();
				}else if ( upPos.x - downPos.x < -10){
					lastPark();
				}else if ( UIGlobal.page == UIGlobal.PAGE_PARK){
					if ( Global.hasPark(UIGlobal.park_no)){
						UIGlobal.setPage(UIGlobal.PAGE_SKATEBOARD);
					}
				}
			}else if ( _name == name_nextpark ){
				nextPark();
			}else if ( _name == name_lastpark ){
				lastPark();
			}else if ( _name == name_shopL){
				UIGlobal.shopTrunLeft();
				class_text.text = classname[UIGlobal.shopdir];
			}else if ( _name == name_shopR){
				UIGlobal.shopTrunRight();
				class_text.text = classname[UIGlobal.shopdir];
			}else if ( _name == name_gobg){
				// This only arms letsgo; the level loads in a later frame when the go sound ends.
				MusicPlayer.Play(player.button, player.qt_stage_go);
				letsgo = true;
			}else if ( _name == name_buyskate){
				// Both gold and player level must meet the skate's price and lock rank. Otherwise
				// the coin shop opens instead.
				if ( Global.gold 
							>= page_controller.prices[UIGlobal.skatetobuy_id]
						&& Global.level 
							>= Global.skateLockRank[UIGlobal.skatetobuy_id]){
					Global.spendGold(
						page_controller.prices[UIGlobal.skatetobuy_id]);
					Global.addNewSkate(UIGlobal.skatetobuy_id);
					MusicPlayer.Play(player.default_source, player.qt_shop_money);
					UIGlobal.setPage(UIGlobal.PAGE_SHOP);
				}else{
					UIGlobal.setPage(UIGlobal.PAGE_COINSHOP);
				}
				
			}else if ( _name == name_buyboard){
				if ( GameController.currentActivity!=null){
					GameController.currentActivity.Call(
						"flurryLog", 
						new System.Object[]{
							"board", "tryToBuyBoard", 
							UIGlobal.skate_no.ToString()
							});	
				}
				// Buys the skate currently shown at its listed price and marks it owned for
				// UIGlobal. The attempt is logged to the host before the gold check and the
				// purchase after it.
				if ( Global.gold 
						>= page_controller.prices[UIGlobal.skate_no]){
					Global.spendGold(
						page_controller.prices[UIGlobal.skate_no]);
					Global.addNewSkate(UIGlobal.skate_no);
					if ( GameController.currentActivity!=null){
						GameController.currentActivity.Call(
							"flurryLog", 
							new System.Object[]{
								"board", "buyBoard", 
								UIGlobal.skate_no.ToString()
								});	
					}
					MusicPlayer.Play(player.default_source, player.qt_shop_money);
					UIGlobal.hasCurrentSkate = true;
				}else{
					UIGlobal.setPage(UIGlobal.PAGE_COINSHOP);
				}
			}else if ( _name == name_changedir){
				// The direction swipe uses a wider 50-pixel threshold; shorter moves do nothing.
				if ( upPos.x - downPos.x > 50){
					UIGlobal.shopTrunRight();
				}else if ( upPos.x - downPos.x < -50){
					UIGlobal.shopTrunLeft();
				}
			}else if ( _name == name_scoinbg1 || _name == name_scoinbg2){
				UIGlobal.setPage(UIGlobal.PAGE_COINSHOP);
			}else if ( _name == name_todailytask){
				// Acts only on the park page while the texture is enabled. Each of the seven task
				// counters is saved to PlayerPrefs as the task page opens.
				if ( UIGlobal.page==UIGlobal.PAGE_PARK && guiTexture.enabled){
					if ( GameController.currentActivity!=null){
						GameController.currentActivity.Call(
							"flurryLogEvent", 
							new System.Object[]{
								"openDailyTask"});
					}
					UIGlobal.setPage(UIGlobal.PAGE_DAILYTASK);
					
					//save daily task nums
					PlayerPrefs.SetInt(name_dt0_count, mission_controller.dt0_count);
					PlayerPrefs.SetInt(name_dt1_count, mission_controller.dt1_count);
					PlayerPrefs.SetInt(name_dt3_count, mission_controller.dt3_count);
					PlayerPrefs.SetInt(name_dt4_count, mission_controller.dt4_count);
					PlayerPrefs.SetInt(name_dt5_count, mission_controller.dt5_count);
					PlayerPrefs.SetInt(name_dt10_count, mission_controller.dt10_count);
					PlayerPrefs.SetInt(name_dt14_count, mission_controller.dt14_count);
					PlayerPrefs.Save();
				}
			}else if ( _name == name_goldflash || _name == name_dealmission){
				// dt_show maps this row slot to a task id, and the task's phase picks the action.
				int dt_no = DTGlobal.dt_show[dealmission_no];
				int type = DTGlobal.dt_phases[dt_no];
				// Accepting a task hides the row's done marker and gold flash and pushes the gold
				// and text to z 1.
				if ( type == DTGlobal.DT_OPEN){
					DTGlobal.Accept_dt(dt_no);
					pc.dtdones[dealmission_no].active = false;
					pc.golds[dealmission_no].transform.position 
						= new Vector3(pc.golds[dealmission_no].transform.position.x
						, pc.golds[dealmission_no].transform.position.y
						, 1);
					pc.goldflashs[dealmission_no].active = false;
					pc.task_texts[dealmission_no].transform.position 
						= new Vector3(pc.task_texts[dealmission_no].transform.position.x
						, pc.task_texts[dealmission_no].transform.position.y
						, 1);
				}else if ( type == DTGlobal.DT_DOING){
					//play level
					if ( DTGlobal.dt_sences[dt_no] == 0){
						// Task scene 0 means any park: the highest owned park from 8 down to 1 is
						// chosen. Otherwise the task's park is used, and only if it is owned.
						for ( int i=8; i>=1;i-- ){
							if ( Global.hasPark(i)){
								UIGlobal.park_no = i;
								MusicPlayer.Play(player.button, player.qt_stage_go);
								letsgo = true;
								break;
							}
						}
					}else{
						if ( Global.hasPark(DTGlobal.dt_sences[dt_no])){
							UIGlobal.park_no = DTGlobal.dt_sences[dt_no];
							MusicPlayer.Play(player.button, player.qt_stage_go);
							letsgo = true;
						}
					}
				}else if ( type == DTGlobal.DT_REWARD){
					// One start position per row for the coin flight, so only four row slots are
					// supported.
					Vector3[] get1 = new Vector3[]{
						new Vector3(0.43f, 0.17f, 0),
						new Vector3(0.43f, 0.03f, 0),
						new Vector3(0.43f, -0.12f, 0),
						new Vector3(0.43f, -0.27f, 0)
					};
					pc.fly(DTGlobal.dt_rewards[dt_no], get1[dealmission_no]);
					DTGlobal.GetReward_dt(dt_no);
					// After the reward, the done marker shows, the row's gold, text, coin, star
					// and reward text move to z 0.3, and the green background hides.
					pc.dtdones[dealmission_no].active = true;
					pc.golds[dealmission_no].transform.position 
						= new Vector3(pc.golds[dealmission_no].transform.position.x
						, pc.golds[dealmission_no].transform.position.y
						, 0.3f);
					pc.goldflashs[dealmission_no].active = false;
					pc.task_texts[dealmission_no].transform.position 
						= new Vector3(pc.task_texts[dealmission_no].transform.position.x
						, pc.task_texts[dealmission_no].transform.position.y
						, 0.3f);
					pc.coins[dealmission_no].transform.position
						= new Vector3(pc.coins[dealmission_no].transform.position.x
						, pc.coins[dealmission_no].transform.position.y
						, 0.3f);
					pc.stars[dealmission_no].transform.position
						= new Vector3(pc.stars[dealmission_no].transform.position.x
						, pc.stars[dealmission_no].transform.position.y
						, 0.3f);
					pc.reward_texts[dealmission_no].transform.position
						= new Vector3(pc.reward_texts[dealmission_no].transform.position.x
						, pc.reward_texts[dealmission_no].transform.position.y
						, 0.3f);
					
					pc.greenbgs[dealmission_no].active = false;
					DTGlobal.GetReward_dt(dt_no);
				}
			}else if ( _name == name_buypark){
				if ( GameController.currentActivity!=null){
					GameController.currentActivity.Call(
						"flurryLog", 
						new System.Object[]{
							"park", "tryToBuyPark", 
							UIGlobal.park_no.ToString()
							});	
				}
				// The price comes from Global.parkPrices at the current park number. Without
				// enough gold the coin shop opens.
				if ( Global.gold 
						>= Global.parkPrices[UIGlobal.park_no]){
					Global.spendGold(
						Global.parkPrices[UIGlobal.park_no]);
					Global.addNewPark(UIGlobal.park_no);
					if ( GameController.currentActivity!=null){
						GameController.currentActivity.Call(
							"flurryLog", 
							new System.Object[]{
								"park", "buyPark", 
								UIGlobal.park_no.ToString()
								});	
					}
					MusicPlayer.Play(player.default_source, player.qt_cost_money);
					// Refreshes through the instance pc keeps as changepark_logic rather than
					// through this button, since that instance holds the park page's open, close
					// and unlock groups.
					pc.changepark_logic.changeParkDetail();
				}else{
					UIGlobal.setPage(UIGlobal.PAGE_COINSHOP);
				}
				
			}else if ( _name == name_moregames){
				// The moregames flag is stored and moregamesQuan closed only when Global.net is
				// true; the host call is made either way.
				if ( Global.net){
					PlayerPrefs.SetInt("moregames", 1);
					PlayerPrefs.Save();
					moregamesQuan.close = true;
				}
				if ( GameController.currentActivity!=null){
					GameController.currentActivity.Call(
						method_moregames);	
				}
			}else if ( _name == name_rate){
				// Global.rate is set to -10 and saved before the host opens the market, and the
				// menu then returns to the park page.
				Global.rate = -10;
				PlayerPrefs.SetInt("rate",Global.rate);	
				PlayerPrefs.Save();
				if ( GameController.currentActivity!=null){
					GameController.currentActivity.Call(
						method_rate);
					GameController.currentActivity.Call(
						"flurryLogEvent", 
						new System.Object[]{
							"rate"});	
				}
				UIGlobal.setPage(UIGlobal.PAGE_PARK);
			}else if ( _name == name_coinbg1){
				if ( GameController.currentActivity!=null){
					GameController.currentActivity.Call(
						"flurryLog", 
						new System.Object[]{
							"pay", "tryToPay", "1.99"});	
					// Purchase product indexes 0 to 5 match coinbg1 to coinbg6, each logged as an
					// attempt first.
					GameController.currentActivity.Call(method_purchase, new object[]{0});
				}
			}else if ( _name == name_coinbg2){
				if ( GameController.currentActivity!=null){
					GameController.currentActivity.Call(
						"flurryLog", 
						new System.Object[]{
							"pay", "tryToPay", "4.99"});	
					GameController.currentActivity.Call(method_purchase, new object[]{1});
				}
			}else if ( _name == name_coinbg3){
				if ( GameController.currentActivity!=null){
					GameController.currentActivity.Call(
						"flurryLog", 
						new System.Object[]{
							"pay", "tryToPay", "9.99"});	
					GameController.currentActivity.Call(method_purchase, new object[]{2});
				}
			}else if ( _name == name_coinbg4){
				if ( GameController.currentActivity!=null){
					GameController.currentActivity.Call(
						"flurryLog", 
						new System.Object[]{
							"pay", "tryToPay", "19.99"});	
					GameController.currentActivity.Call(method_purchase, new object[]{3});
				}
			}else if ( _name == name_coinbg5){
				if ( GameController.currentActivity!=null){
					GameController.currentActivity.Call(
						"flurryLog", 
						new System.Object[]{
							"pay", "tryToPay", "49.99"});	
					GameController.currentActivity.Call(method_purchase, new object[]{4});
				}
			}else if ( _name == name_coinbg6){
				if ( GameController.currentActivity!=null){
					GameController.currentActivity.Call(
						"flurryLog", 
						new System.Object[]{
							"pay", "tryToPay", "99.99"});	
					GameController.currentActivity.Call(method_purchase, new object[]{5});
				}
			}else if ( _name == name_music){
				// Cycles three states. Music on turns music off and leaves effects as they are.
				// Music and effects both off turns both on. Music off with effects on turns
				// effects off. Starting from both on, the cycle runs: music off, then effects off,
				// then both on.
				if ( Global.music){
					Global.music = false;
					player.source_menu.Stop();
				}else if ( !Global.mfx){
					Global.music = true;
					player.source_menu.Play();
					Global.mfx = true;
				}else{
					Global.mfx = false;
				}
				PlayerPrefs.SetInt("music_setting", Global.music?1:0);	
				PlayerPrefs.SetInt("mfx_setting", Global.mfx?1:0);	
				PlayerPrefs.Save();
			}else if ( _name == name_exit ){
				// Minutes played are whole minutes: the time is cast to int before dividing, so
				// 150.7 seconds logs 2.
				if ( Global.firstGame){
					GameController.currentActivity.Call(
					"flurryLog", 
					new System.Object[]{
						"firstGame", "mins", 
						((int)Time.time / 60).ToString()});	
				}
				
				Application.Quit();
			}else if ( _name == name_toselectboard){
				UIGlobal.setPage(UIGlobal.PAGE_SKATEBOARD);
			}else if ( _name == name_nextmission){
				// Mission stepping wraps within 1..5.
				if ( mission < 5) mission ++;
				else mission = 1;
			}else if ( _name == name_lastmission){
				if ( mission > 1) mission --;
				else mission = 5;
			}else if ( _name == name_achievement ){
				// Opening achievements clears the unseen count, both in memory and in PlayerPrefs.
				Global.achieve_unsee = 0;
				PlayerPrefs.SetInt("achieve_unsee", Global.achieve_unsee);
				PlayerPrefs.Save();
				UIGlobal.setPage(UIGlobal.PAGE_ACHIEVEMENT);
			}else if ( _name == name_lastteach){
				// The previous teach number is recorded before each step; no bounds are enforced
				// here.
				UIGlobal.last_teach_no = UIGlobal.teach_no;
				UIGlobal.teach_no --;
			}else if ( _name == name_nextteach){
				UIGlobal.last_teach_no = UIGlobal.teach_no;
				UIGlobal.teach_no ++;
			}else if ( _name == name_help){
				UIGlobal.setPage(UIGlobal.PAGE_TEACH);
			}else if ( _name == name_toteam){
				UIGlobal.setPage(UIGlobal.PAGE_TEAM);
			}else if ( _name == name_so){
				UIGlobal.setPage(UIGlobal.PAGE_DISCOUNT);
			}else if ( _name == name_buy){
				// Costs 80 gold. It grants park 4 and skates 4 and 8 where missing and stores
				// "buy" as 0. Setting timeleft to -1 makes timePass save -1 and stop on its next
				// tick.
				if ( Global.gold < 80){
					UIGlobal.setPage(UIGlobal.PAGE_COINSHOP);
				}else{
					Global.spendGold(80);
					if ( !Global.hasPark(4)){
						Global.addNewPark(4);
					}
					if ( !Global.hasSkate(4)){
						Global.addNewSkate(4);
					}
					if ( !Global.hasSkate(8)){
						Global.addNewSkate(8);
					}
					PlayerPrefs.SetInt("buy",0);
					PlayerPrefs.Save();
					Global.timeleft = -1;
					UIGlobal.setPage(UIGlobal.PAGE_HOME);
				}
				
			}else if ( _name == name_torate){
				if ( GameController.currentActivity!=null){
					GameController.currentActivity.Call(
						method_rate);
					GameController.currentActivity.Call(
						"flurryLogEvent", 
						new System.Object[]{
							"rate"});	
				}
			}
		}// mouseup
		// A second hit test shifts the pointer by 45 and 155 pixels, scaled by
		// GlobalDefine.screenScale, and tests it against pc.uicamera. Any touch that begins still
		// enters, and only a hit plays the press click.
		if ( (Input.GetMouseButtonDown(0) 
			&& guiTexture.HitTest(new Vector3(
				Input.mousePosition.x - 45 * GlobalDefine.screenScale.x
				, Input.mousePosition.y - 155* GlobalDefine.screenScale.y, 0)
				, pc.uicamera.camera))
			|| (Input.touchCount > 0 
					&& Input.GetTouch(0).phase == TouchPhase.Began)
		){
			if ( Input.touchCount > 0){
				Vector3 pos = new Vector3(
					Input.GetTouch(0).position.x - 45 * GlobalDefine.screenScale.x
				, Input.GetTouch(0).position.y - 155* GlobalDefine.screenScale.y, 0);
				if ( Input.touchCount > 0 
					&& guiTexture.HitTest(pos
				, pc.uicamera.camera)) {
					MusicPlayer.Play(player.button, player.qt_button_click_on);
				}
			}
			if ( Input.touchCount > 0){
				downPos = Input.GetTouch(0).position;
			}else{
				downPos = Input.mousePosition;
			}
		}else if ( (Input.GetMouseButtonUp(0) 
			&& guiTexture.HitTest(new Vector3(
				Input.mousePosition.x - 45 * GlobalDefine.screenScale.x
				, Input.mousePosition.y - 155* GlobalDefine.screenScale.y, 0)
				, pc.uicamera.camera))
			|| (Input.touchCount > 0
					&& ready
					&& Input.GetTouch(0).phase == TouchPhase.Ended
					&& guiTexture.HitTest(new Vector3(
						Input.GetTouch(0).position.x
						- 45 * GlobalDefine.screenScale.x
						, Input.GetTouch(0).position.y
						- 155* GlobalDefine.screenScale.y, 0)
						, pc.uicamera.camera))){
			// Unrewarded achievements pay titleCoin once. Coins fly from the pointer's screen
			// fraction offset by -0.374 and -0.575, so a pointer at the screen centre starts them
			// at 0.126, -0.075.
			if ( _name == name_achieve){
				if ( !Global.IsTitleRewared(achieve_no - 1)){
					Global.rewardTitle(achieve_no - 1);
					if ( Input.touchCount > 0){
						pc.fly(Global.titleCoin[achieve_no - 1]
							, new Vector3(
							-0.374f + Input.GetTouch(0).position.x / Screen.width
							, -0.575f + Input.GetTouch(0).position.y / Screen.height
							, 0));
					}else{
						pc.fly(Global.titleCoin[achieve_no - 1]
							, new Vector3(
							-0.374f + Input.mousePosition.x / Screen.width
							, -0.575f + Input.mousePosition.y / Screen.height
							, 0));
					}
				}
			}
		}
	} // Update
	
	/// <summary>
	/// Because the static flag is set first, repeat calls return before any sound, save or coin
	/// flight. Daily tasks are opened only if none exist.
	/// </summary>
	public void getDailyGold () {
		if ( dailyGoldGotten){
			return;
		}
		dailyGoldGotten = true;
		if ( GameController.currentActivity!=null){
			GameController.currentActivity.Call(
					"flurryLogEvent", 
					new System.Object[]{
						"dailyGold"});
		}
		MusicPlayer.Play(player.button, player.qt_cost_money);
		PlayerPrefs.SetInt(name_day, BillingManager.day);
		PlayerPrefs.SetInt(name_days, Global.days);
		PlayerPrefs.Save();
		if ( !DTGlobal.hasDT){
			DTGlobal.Open_dt();
		}
		float[] rows = new float[]{
			-0.175f, 0.12f, 0.422f
		};
		float[] columes = new float[]{
			0.109f, -0.034f, -0.157f
		};
		// Global.done must be 1 to 9, since it picks both the reward and a three-by-three grid
		// cell: done 5 gives 9 coins from rows[1] (0.12) and columes[1] (-0.034). Two seconds
		// later go is invoked by name.
		pc.fly(dailygold[Global.done], new Vector3(
			rows[(Global.done - 1) % 3]
			, columes[(Global.done - 1) / 3]
			,0));
		Global.days = 0;
		Invoke(name_go, 2);
	}
	
	/// <summary>
	/// With a saved startTime the menu simply goes home. On first run it starts a two-day countdown
	/// (172800 seconds), saves the elapsed seconds since a fixed reference time as startTime, ticks
	/// timePass every second and shows the discount page.
	/// </summary>
	private void go(){
		if ( PlayerPrefs.HasKey("startTime")){
			UIGlobal.setPage(UIGlobal.PAGE_HOME);
		}else{
			Global.timeleft = 2 * 24 * 60 * 60;
			System.TimeSpan dd = System.DateTime.Now - System.DateTime.Parse("2015-4-24");
			PlayerPrefs.SetInt("startTime", (int)dd.TotalSeconds);
			PlayerPrefs.Save();
			InvokeRepeating("timePass", 0, 1);
			UIGlobal.setPage(UIGlobal.PAGE_DISCOUNT);
		}
	}
	
	/// <summary>
	/// timeleft is saved only on whole minutes, so the stored value can be up to a minute behind.
	/// Once it goes negative, -1 is stored and the repeating call is cancelled.
	/// </summary>
	private void timePass(){
		if ( Global.timeleft >= 0){
			if ( Global.timeleft %60 == 0){
				PlayerPrefs.SetInt("timeLeft", Global.timeleft);
				PlayerPrefs.Save();
			}
			Global.timeleft-=1;
		}else{
			PlayerPrefs.SetInt("timeLeft", -1);
			PlayerPrefs.Save();
			CancelInvoke("timePass");
		}
	}
	/// <summary>
	/// Set in Start by the instance named "daybg".
	/// </summary>
	public static logic daybg_instance_logic;
}
