/*
 * Sets up the game at startup and keeps one instance alive across scenes. It links to the Android
 * activity to read and log data, restores saved progress and settings from PlayerPrefs into
 * Global, UIGlobal and CourseGlobal, and picks the first UI page. A timePass call repeated every
 * second counts Global.timeleft down and saves it. onServerTimeRecived takes a day number as a
 * string, updates the daily login streak and, on a new day, opens the daily tasks.
 */
using UnityEngine;
using System;

public class GameController : MonoBehaviour 
{

	public static AndroidJavaClass jc;
	public static AndroidJavaObject currentActivity;
	public GameObject billingManager;
	public static bool isDebugMode;
	public static bool ingoreTutorial;
	public static bool infiGold;
	public static bool debugMission;
	public static bool unlockAllLevel;
	
	
	// Use this for initialization
	private static GameController instance=null;
	/// <summary>
	/// The first instance survives scene loads and runs setup; any later copy destroys its own
	/// GameObject, so setup happens once.
	/// </summary>
	void Awake ()
	{
		if(instance != null) {
			Destroy(this.gameObject);
		}else{
			instance = this;
			DontDestroyOnLoad(this);
			MyOnCreate();
		}

	}
	
	void OnDestroy() {
		if(this == instance) instance = null;
	}
	
	private static bool hasServerTime;
	
	/// <summary>
	/// The value is saved only when the new count is a multiple of 60, e.g. 120, 60 or 0. Once
	/// timeleft is below zero, the next tick stores -1 and cancels the repeat.
	/// </summary>
	private void timePass(){
		if(Global.timeleft>=0){
			Global.timeleft--;
			if(Global.timeleft%60==0){
				PlayerPrefs.SetInt("timeLeft",(Global.timeleft));
				PlayerPrefs.Save();
			}
		}else{
            PlayerPrefs.SetInt("timeLeft",(-1));
			PlayerPrefs.Save();
			this.CancelInvoke("timePass");
		}
	}
	
	private void MyOnCreate()
	{
        // In debug mode no Java objects are created, so the gem balance is read only when
        // currentActivity is already set; infiGold then overrides it.
        if (!isDebugMode)
        {
            jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            currentActivity = jc.GetStatic < AndroidJavaObject >("currentActivity");
        }
        if (currentActivity != null)
            Global.gold = currentActivity.Call<int>("getGem");
        if (infiGold)
            Global.gold = 100000000;
        
		billingManager.active = true;
		mission_name.format();
		
		// A "buy" key switches the countdown off with -1.
		if(PlayerPrefs.HasKey("buy")){//已成为终身用户
			Global.timeleft = -1;
		}else{
			if(PlayerPrefs.HasKey("startTime"))
			{
				// Remaining seconds are the stored startTime plus 172800, minus the seconds
				// elapsed since a fixed reference date. With no startTime the value is -1.
				TimeSpan t = (DateTime.Now - DateTime.Parse("2015-4-24"));
				Global.timeleft = PlayerPrefs.GetInt("startTime") + 172800 - (int)t.TotalSeconds;
			}
			else
			{
				Global.timeleft = -1;
			}
			// A computed value larger than the last saved timeLeft switches the countdown off.
			// Otherwise the timer starts at once, even at -1, and in that case its first tick
			// stores -1 and stops.
			if(PlayerPrefs.HasKey("timeLeft") && Global.timeleft > PlayerPrefs.GetInt("timeLeft"))
				Global.timeleft = -1;
			else
			{
				this.InvokeRepeating("timePass",0,1);
			}
		}
		
		// A nonzero streak day opens the daily gold page instead of home.
		if(Global.days != 0)
			UIGlobal.setPage(UIGlobal.PAGE_DAILYGOLD);
		else
			UIGlobal.setPage(UIGlobal.PAGE_HOME);
		
		actionCount();
	}


	/// <summary>
	/// Counts passed missions per scene (scenes 1-8, missions 1-20, stored value 1) into
	/// missions_passed, adding to what is already there. mission_done is loaded before initEXP so
	/// the level comes from the saved count. When a key is missing, parks default to mask 3 (parks
	/// 0 and 1), skates to mask 1 (skate 0) and the counters to 0.
	/// </summary>
	private void actionCount()
	{
		for(int i=1;i<=8;i++)
		{
			for(int j=1;j<=20;j++)
			{
				if(PlayerPrefs.HasKey("mission_"+i+"_"+j))
				{
					if(PlayerPrefs.GetInt("mission_"+i+"_"+j)==1)
					{
						Global.missions_passed[i]++;
					}
				}
			}
		}
		if(PlayerPrefs.HasKey("mission_done")){
			Global.mission_done = PlayerPrefs.GetInt("mission_done");
		}
		else{
			Global.mission_done = 0;
		}
		
		Global.initEXP();
		
		if(PlayerPrefs.HasKey("park_gotten"))
			Global.park_gotten = PlayerPrefs.GetInt("park_gotten");
		else
			Global.park_gotten = 3;
		if(PlayerPrefs.HasKey("skate_gotten"))
			Global.skate_gotten = PlayerPrefs.GetInt("skate_gotten");
		else
			Global.skate_gotten = 1;
		
		if(PlayerPrefs.HasKey("title_gotten"))
			Global.titles = PlayerPrefs.GetInt("title_gotten");
		else
			Global.titles = 0;
		if(PlayerPrefs.HasKey("titleRewards"))
			Global.titleRewards = PlayerPrefs.GetInt("titleRewards");
		else
			Global.titleRewards = 0;
		
		if(PlayerPrefs.HasKey("total_pts"))
			Global.total_pts = PlayerPrefs.GetInt("total_pts");
		else
			Global.total_pts = 0;
		
		if(PlayerPrefs.HasKey("nice_combo"))
			Global.nice_combo = PlayerPrefs.GetInt("nice_combo");
		else
			Global.nice_combo = 0;
		
		if(PlayerPrefs.HasKey("total_fly"))
			Global.total_fly = PlayerPrefs.GetInt("total_fly");
		else
			Global.total_fly = 0;
		
		if(PlayerPrefs.HasKey("grind_inch"))
			Global.grind_inch = PlayerPrefs.GetInt("grind_inch");
		else
			Global.grind_inch = 0;
		
		if(PlayerPrefs.HasKey("achieve_unsee"))
			Global.achieve_unsee = PlayerPrefs.GetInt("achieve_unsee");
		else
			Global.achieve_unsee = 0;
		
		
		Global.neverPause = !PlayerPrefs.HasKey("havePaused");
		
		// The tutorial runs only when no "course" key exists and ingoreTutorial is off.
		if(PlayerPrefs.HasKey("course")){//已跳过课程
			CourseGlobal.course_no = CourseGlobal.COURSE_NONE;
			CourseGlobal.course = false;
		}else{
			CourseGlobal.course_no = CourseGlobal.COURSE_NONE;
			CourseGlobal.course = true;
			if(ingoreTutorial)CourseGlobal.course = false;
		}
		
		if(PlayerPrefs.HasKey("music_setting")){
			Global.music = PlayerPrefs.GetInt("music_setting") == 1;
		}
		if(PlayerPrefs.HasKey("mfx_setting")){
			Global.mfx = PlayerPrefs.GetInt("mfx_setting") == 1;;
		}
		if(PlayerPrefs.HasKey("rate")){
			Global.rate = PlayerPrefs.GetInt("rate");
		}
		
		if(PlayerPrefs.HasKey("park_no"))
			UIGlobal.park_no = PlayerPrefs.GetInt("park_no");
		
		if(PlayerPrefs.HasKey("skate_no")){
			UIGlobal.skate_no = PlayerPrefs.GetInt("skate_no");
			if(UIGlobal.skate_no == 1)
			{
				UIGlobal.last_skate_no = UIGlobal.lastlast_skate_no = 2;
			}
		}
		
		if(currentActivity != null)
			currentActivity.Call("flurryLogEvent","openGame");
			
		// firstGame stays true until the key "first_time2" is written.
		Global.firstGame = !PlayerPrefs.HasKey("first_time2");
	}
    // Android from here

    public void onFullScreenTaskBegined(string arg)
    {
        // Both branches set loading.time to 0, so any non-empty argument resets it and an empty
        // one leaves it unchanged.
        if (arg == "1")
            loading.time = 0;
        else if(arg != string.Empty)
            loading.time = 0;
    }

    /// <summary>
    /// Handles only the first server time per process. r is the server day minus the saved "day":
    /// 1, -365 or -364 continues the streak, 0 means the same day, and anything else restarts at 1.
    /// After day 9 it wraps, e.g. saved days 9 and r 1 give 10, which becomes 1.
    /// </summary>
    public void onServerTimeRecived(string servertime)
    {
        if (hasServerTime)
            return;
        hasServerTime = true;
        info.instance.guiText.text = servertime;
        BillingManager.day = int.Parse(servertime);
        if (PlayerPrefs.HasKey("day"))
        {
            if (PlayerPrefs.HasKey("days"))
            {
                int r = int.Parse(servertime) - PlayerPrefs.GetInt("day");
                if (r == 1 || r == -365 || r == -364)
                {
                    Global.days = PlayerPrefs.GetInt("days") + 1;
                    if (Global.days > 9)
                        Global.days = 1;
                }
                else if (r == 0)
                {
                    Global.days = 0;
                } else
        
                    {
                    Global.days = 1;
                }
            }
            else
            {
                Global.days = 1;
            }
        }


        else
        {
            Global.days = 1;
        }
        
        // A nonzero streak is stored as done and draws new daily tasks. A zero streak (same day)
        // restores the saved done value, sets luckyday and does not call Open_dt.
        Global.done = Global.days;
        if (Global.done != 0)
        {
            PlayerPrefs.SetInt("done", Global.done);
            PlayerPrefs.Save();
            DTGlobal.Open_dt();
        }
        else
        {
            Global.done = PlayerPrefs.GetInt("done");
            Global.luckyday = true;
        }
        Global.net = true;
    }
}
