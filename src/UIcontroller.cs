/*
 * Drives the in-game UI as a page state machine: setPage stores the previous page in lastpage, and
 * each Update eases the current page's panel toward the origin while easing the last page's panel
 * to an off-screen point and deactivating it on arrival. The same Update scrolls the help text or
 * the ui camera by slip_v, shows one reward banner at a time from the static flags, and turns
 * Escape into leaving the course, pausing or resuming. page, lastpage, the banner flags, help and
 * paused are static, so other scripts set them directly and Update reacts on the next frame.
 */
using UnityEngine;

public class UIcontroller : MonoBehaviour {
	public const int PAGE_COURSE = 0;
	public const int PAGE_GAME = 1;
	public const int PAGE_PAUSE = 2;
	public const int PAGE_CONTINUE = 3;
	public const int PAGE_STEP = 4;
	public const int PAGE_NONE = 5;
	/// <summary>
	/// Static, so page and lastpage keep their values across scene loads; Start forces page to
	/// PAGE_GAME and resetPage restores both initial values.
	/// </summary>
	public static int page = PAGE_COURSE;
	public static int lastpage = -1;
	/// <summary>
	/// Scroll speed read by Update; values within ±0.01 are treated as no scroll.
	/// </summary>
	public static float slip_v = 0.0f;
	/// <summary>
	/// Per-frame lerp fraction, 4.8 × deltaTime: at 60 fps about 0.08, so each frame closes roughly
	/// 8% of a panel's remaining distance.
	/// </summary>
	public static float fan_v;
	public GameObject uigame;
	public GameObject uipause;
	public GameObject course_continue;
	public GameObject uicamera;
	private GameObject uidark;
	private GameObject uistep;
	public GameObject course_ring1;
	public GameObject course_ring2;
	public GameObject course_ring3;
	public GameObject course_arrow1;
	public GameObject course_arrow2;
	public GameObject course_arrow3;
	public GameObject daily_pic;
	public static GameObject course_text;
	private playback playback_script;
	private palyinglogic pl_script;
	private action action_script;
	private GameObject skateboard;
	public static bool complete = false;
	public static bool levelup = false;
	public static bool newpark = false;
	public static bool daily = false;
	public static bool coin = false;
	private GameObject ui_missioncomp;
	private GameObject ui_reward;
	private GameObject ui_lvup;
	private GameObject ui_newpark;
	private GameObject ui_dt;
	private GameObject ui_coin;
	/// <summary>
	/// Upper bound for the ui camera's y while scrolling; the lower bound is 0.12.
	/// </summary>
	public static float uicam_ymax = 4f;
	private Transform uigame_transform;
	private Transform uipause_transform;
	private Transform uicamera_transform;
	public GameObject helptext;
	public static bool help = false;
	public static bool paused = false;
	/// <summary>
	/// Exit targets: the game panel leaves upward to s, the pause and continue panels drop to x.
	/// </summary>
	private Vector3 s = new Vector3(0, 0.2f, 0);
	private Vector3 x = new Vector3(0, -1f, 0);
	/// <summary>
	/// Names passed as strings to Invoke, IsInvoking, the activity's Call and Global.LoadLevel.
	/// </summary>
	private string name_showover = "showover";
	private string name_home = "home";
	private string name_isAdFree = "isAdFree";
	/// <summary>
	/// Objects are looked up by name, so each must exist in the scene or the SetActiveRecursively
	/// call on it throws.
	/// </summary>
	void Start () {
		ui_missioncomp = GameObject.Find ("ui_missioncomp");
		ui_missioncomp.SetActiveRecursively (false);
		uidark = GameObject.Find("uidark");
		uidark.SetActiveRecursively (false);
		ui_lvup = GameObject.Find ("uilvup");
		ui_lvup.SetActiveRecursively (false);
		ui_newpark = GameObject.Find ("uinewpark");
		ui_newpark.SetActiveRecursively (false);
		ui_dt = GameObject.Find ("ui_dt");
		ui_dt.SetActiveRecursively (false);
		ui_coin = GameObject.Find ("ui_coin");
		ui_coin.SetActiveRecursively (false);
		uipause.SetActiveRecursively (false);
		uicamera.SetActiveRecursively (false);
		playback_script = GameObject.Find ( "playback" ).GetComponent<playback>();
		pl_script = GameObject.Find ( "pause" ).GetComponent<palyinglogic>();
		skateboard = GameObject.Find ( "skateboard" );
		action_script = skateboard.GetComponent<action>();
		// Assigned directly rather than through setPage, so lastpage keeps its earlier value; in
		// course mode setPage(PAGE_NONE) then makes lastpage PAGE_GAME.
		page = PAGE_GAME;
		paused = false;
		if(CourseGlobal.course){
			setPage(PAGE_NONE);
		}
		uigame_transform = uigame.transform;
		uipause_transform = uipause.transform;
		uicamera_transform = uicamera.transform;
		help = false;
	}
	/// <summary>
	/// Runs 3 seconds after a banner appears and clears only the highest-priority flag still set,
	/// in the same order Update checks them, so the banner on screen is the one dismissed.
	/// </summary>
	private void showover(){
		if(coin){
			coin = false;
		}
		else if(complete){
			complete = false;
		}
		else if(daily){
			daily = false;
		}
		else if(levelup){
			levelup = false;
		}
		else if(newpark){
			newpark = false;
		}
	}
	private void Update () {
		// page_controller.feature flips once on entering the pause page and once on leaving it, so
		// each Java call runs per transition, not per frame; both are skipped when the activity is
		// null or reports isAdFree true.
		if(page == PAGE_PAUSE){
			if(!page_controller.feature){
				page_controller.feature = !page_controller.feature;
				if(GameController.currentActivity != null && !GameController.currentActivity.Call<bool>(name_isAdFree)){
					if(GameController.currentActivity != null) GameController.currentActivity.Call("internalShowFeatureView", 0);
				}
			}
		}
		else{
			if(page_controller.feature){
				page_controller.feature = !page_controller.feature;
				if(GameController.currentActivity != null && !GameController.currentActivity.Call<bool>(name_isAdFree)){
					if(GameController.currentActivity != null) GameController.currentActivity.Call("internalHideFeatureView");
				}
			}
		}
		if(help){
			// Moves the help text at 0.8 of slip_v, and only while the predicted y stays strictly
			// between 0 and 6.8, so scrolling stops at either end.
			if(slip_v > 0.01f || slip_v < -0.01f){
				float h = helptext.transform.position.y + slip_v*Time.deltaTime;
				if(h > 0 && h < 6.8f){
					helptext.transform.Translate(Vector3.up * slip_v * Time.deltaTime * 0.8f);
				}
			}
		}
		else{
		// Without help, the ui camera scrolls at full slip_v while its predicted y stays between
		// 0.12 and uicam_ymax.
		if(uicamera.active) {
			if(slip_v > 0.01f || slip_v < -0.01f){
				float t = uicamera_transform.position.y + slip_v*Time.deltaTime;
				if(t > 0.12f && t < uicam_ymax){
					uicamera_transform.Translate(Vector3.up * slip_v * Time.deltaTime);
				}
			}
		}
		}
		
		// Banners form one else-if chain in priority coin, complete, daily, levelup, newpark: a
		// lower banner waits until every higher one is cleared, has slid to (0.8, 0, 0) and is
		// off. While its flag is set a banner eases toward the origin, and IsInvoking keeps
		// showover scheduled only once. fan_v here is last frame's value, since it is recomputed
		// below.
		if(coin){
			if(!IsInvoking(name_showover))Invoke(name_showover, 3f);
			if(!ui_coin.active)ui_coin.SetActiveRecursively(true);
			ui_coin.transform.position = Vector3.Lerp(ui_coin.transform.position, Vector3.zero, fan_v);
		}
		else if(ui_coin.active){
			// Lerp only approaches the exit point, so the banner is switched off once within 0.001
			// of it.
			if(Vector3.Distance(ui_coin.transform.position, Vector3.right * 0.8f) < 0.001f){
				ui_coin.SetActiveRecursively(false);
			}
			else ui_coin.transform.position = Vector3.Lerp(ui_coin.transform.position, Vector3.right * 0.8f, fan_v);
		}
		else if(complete){
			if(!IsInvoking(name_showover))Invoke(name_showover, 3f);
			if(!ui_missioncomp.active)ui_missioncomp.SetActiveRecursively(true);
			ui_missioncomp.transform.position = Vector3.Lerp(ui_missioncomp.transform.position, Vector3.zero, fan_v);
		}
		else if(ui_missioncomp.active){
			if(Vector3.Distance(ui_missioncomp.transform.position, Vector3.right * 0.8f) < 0.001f){
				ui_missioncomp.SetActiveRecursively(false);
			}
			else ui_missioncomp.transform.position = Vector3.Lerp(ui_missioncomp.transform.position, Vector3.right * 0.8f, fan_v);
		}
		else if(daily){
			if(!IsInvoking(name_showover))Invoke(name_showover, 3f);
			if(!ui_dt.active)ui_dt.SetActiveRecursively(true);
			ui_dt.transform.position = Vector3.Lerp(ui_dt.transform.position, Vector3.zero, fan_v);
		}
		else if(ui_dt.active){
			if(Vector3.Distance(ui_dt.transform.position, Vector3.right * 0.8f) < 0.001f){
				ui_dt.SetActiveRecursively(false);
			}
			else ui_dt.transform.position = Vector3.Lerp(ui_dt.transform.position, Vector3.right * 0.8f, fan_v);
		}
		else if(levelup){
			if(!IsInvoking(name_showover))Invoke(name_showover, 3f);
			if(!ui_lvup.active)ui_lvup.SetActiveRecursively(true);
			ui_lvup.transform.position = Vector3.Lerp(ui_lvup.transform.position, Vector3.zero, fan_v);
		}
		else if(ui_lvup.active){
			if(Vector3.Distance(ui_lvup.transform.position, Vector3.right * 0.8f) < 0.001f){
				ui_lvup.SetActiveRecursively(false);
			}
			else ui_lvup.transform.position = Vector3.Lerp(ui_lvup.transform.position, Vector3.right * 0.8f, fan_v);
		}
		else if(newpark){
			if(!IsInvoking(name_showover))Invoke(name_showover, 3f);
			if(!ui_newpark.active)ui_newpark.SetActiveRecursively(true);
			ui_newpark.transform.position = Vector3.Lerp(ui_newpark.transform.position, Vector3.zero, fan_v);
		}
		else if(ui_newpark.active){
			if(Vector3.Distance(ui_newpark.transform.position, Vector3.right * 0.8f) < 0.001f){
				ui_newpark.SetActiveRecursively(false);
			}
			else ui_newpark.transform.position = Vector3.Lerp(ui_newpark.transform.position, Vector3.right * 0.8f, fan_v);
		}
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			switch(page){
				case PAGE_NONE:
					UIGlobal.page = UIGlobal.PAGE_PARK;
					UIGlobal.lastpage = UIGlobal.PAGE_SKATEBOARD;
					resetPage();
					Global.LoadLevel(name_home);
					break;
				case PAGE_GAME:
					// The pause count is kept in PlayerPrefs across sessions; on every third pause
					// (3, 6, 9, …) _internalShowFullScreenSmall is called before the pause page
					// opens.
					int pausenum = PlayerPrefs.GetInt("PauseSumNumberForFullScreen", 0)+1;
					PlayerPrefs.SetInt("PauseSumNumberForFullScreen", pausenum);
					PlayerPrefs.Save();
					if(pausenum%3 == 0 && GameController.currentActivity != null){
						GameController.currentActivity.Call("_internalShowFullScreenSmall");
					}
					pl_script.refreshMission();
					playback_script.pause(true);
					setPage(PAGE_PAUSE);
					break;
				case PAGE_PAUSE:
					// With help open, Escape only closes help; a second press resumes playback and
					// returns to the game page.
					if(help){
						help = false;
					}
					else{
						playback_script.goon();
						setPage(PAGE_GAME);
					}
					break;
			}
		}
		fan_v = 4.8f * Time.deltaTime;
		switch(page){
			case PAGE_GAME:
				if(!uigame.active) {
					uigame.SetActiveRecursively(true);
				}
				uigame_transform.position = Vector3.Lerp(uigame_transform.position, Vector3.zero, fan_v);
				if(playback.playbacking){
					if(!uidark.active) {
						uidark.SetActiveRecursively(true);
					}
					// Fades toward black at alpha 0.3 while a replay is playing.
					uidark.guiTexture.color = Color.Lerp(uidark.guiTexture.color, dark, fan_v);
				}
				else{
					if(uidark.active) {
						uidark.SetActiveRecursively(false);
					}
				}
				break;
			case PAGE_PAUSE:
				if(!uipause.active) uipause.SetActiveRecursively(true);
				if(!uicamera.active)uicamera.SetActiveRecursively(true);
				uipause_transform.position = Vector3.Lerp(uipause_transform.position, Vector3.zero, fan_v);
				// Keeps the ui camera's viewport moving with the pause panel: bottom = (0.24375 +
				// panel y) × screen height, height 0.6425 of the screen. With an 800-pixel screen
				// and the panel at 0 the bottom is 195; at -1 it is -605, below the screen.
				uicamera.camera.pixelRect = new Rect(uicamera.camera.pixelRect.x, (0.24375f+uipause_transform.position.y) * Screen.height, uicamera.camera.pixelRect.width, 0.6425f * Screen.height);
				if(help){
					if(!uidark.active) {
						// z is set to 100 before showing so the dark layer draws over GUI elements
						// with lower z; hiding returns it to -10.
						uidark.transform.position = Vector3.forward * 100;
						uidark.SetActiveRecursively(true);
					}
					// dark × 0.9 / 0.6 gives alpha 0.45, darker than the replay shade.
					uidark.guiTexture.color = Color.Lerp(uidark.guiTexture.color, dark * 0.9f/0.6f, fan_v);
				}
				else{
					if(uidark.active) {
						uidark.SetActiveRecursively(false);
						uidark.transform.position = Vector3.forward * -10;
					}
				}
				break;
			case PAGE_STEP:
				break;
			case PAGE_CONTINUE:
				if(!course_continue.active){
					course_continue.SetActiveRecursively(true);
					// Playback is paused only on the frame the panel is first activated.
					playback_script.pause(true);
				}
				course_continue.transform.position = Vector3.Lerp(course_continue.transform.position, Vector3.zero, fan_v);
				break;
			case PAGE_COURSE:
				// In the flip-up course the board is frozen the first time it rises above y -0.5;
				// paused blocks a repeat until Start clears it.
				if(!paused && !playback_script.pausing && CourseGlobal.course_no == CourseGlobal.COURSE_FLIPUP){
					if(skateboard.transform.position.y > -0.5f){
						paused = true;
						playback_script.pause(true);
						course_ring3.active = true;
					}
				}
				if(playback_script.pausing && Input.touchCount > 0){
					// Only the first touch is tested; a hit on ring3 resumes playback, hides the
					// ring, clears the board's spin and calls setAction(0).
					if(course_ring3.guiTexture.HitTest((Vector3)Input.GetTouch(0).position)){
						playback_script.goon();
						course_ring3.active = false;
						skateboard.rigidbody.angularVelocity = Vector3.zero;
						action_script.setAction(0);
					}
				}
				break;
		}
		// Outgoing slide for the previous page; -1 from resetPage and PAGE_NONE match no case, so
		// nothing animates out.
		switch(lastpage){
			case PAGE_GAME:
				if(uigame.active){
					if(Vector3.Distance(uigame_transform.position, s) > 0.001f) {
						uigame_transform.position = Vector3.Lerp(uigame_transform.position, s, fan_v);
					}
					else {
						uigame.SetActiveRecursively(false);
					}
				}
				break;
			case PAGE_PAUSE:
				if(uipause.active){
					if(Vector3.Distance(uipause_transform.position,x) > 0.001f){
						uipause_transform.position = Vector3.Lerp(uipause_transform.position, x, fan_v);
						uicamera.camera.pixelRect = new Rect(uicamera.camera.pixelRect.x, (0.24375f + uipause_transform.position.y) * Screen.height, uicamera.camera.pixelRect.width, 0.6425f * Screen.height);
					}
					else{
						uipause.SetActiveRecursively(false);
						// The camera is switched off with the pause panel, since its viewport
						// follows that panel.
						uicamera.SetActiveRecursively(false);
					}
				}
				break;
			case PAGE_STEP:
				break;
			case PAGE_CONTINUE:
				if(course_continue.active){
					if(Vector3.Distance(course_continue.transform.position,x) > 0.001f){
						course_continue.transform.position = Vector3.Lerp(course_continue.transform.position, x, fan_v);
					}
					else{
						course_continue.SetActiveRecursively(false);
					}
				}
				break;
		}
	}
	/// <summary>
	/// Only one previous page is remembered, and Update's outgoing slide is driven solely by
	/// lastpage.
	/// </summary>
	public static void setPage(int newpage){
		lastpage = page;
		page = newpage;
	}
	public static void resetPage(){
		page = PAGE_COURSE;
		lastpage = -1;
	}
	private static Color dark = new Color(0, 0, 0, 0.3f);
}
