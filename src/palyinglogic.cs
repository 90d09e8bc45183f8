/*
 * Handles one button of the in-game pause and mission screens, its role picked by the object's
 * name. A tap counts only if the release lands on the same button that was pressed. Buttons pause
 * or resume playback, return home, restart, toggle help, or run the coin reward animation. Pausing
 * also rebuilds the mission list, with open unfinished missions first and finished ones after, and
 * sets how far the UI camera may scroll. The object named whitebg also turns vertical swipes into
 * scroll speed for UIcontroller.
 */
using UnityEngine;
public class palyinglogic : MonoBehaviour
{
	/// <summary>
	/// Set by a press over this button and cleared on release, so a release counts only after a
	/// press here.
	/// </summary>
	bool ready;
	/// <summary>
	/// Scripts found by object name in Awake and used by the pause, continue and mission list code.
	/// </summary>
	playback playback_script;	mission_controller mc_script;
	MusicPlayer player;
	public GameObject[] flycoins;
	private GameObject[] mtext = new GameObject[20];//任务文字
	private GameObject[] mbg = new GameObject[20];//任务栏底色对象
	
	//initial state of each mission
	private GameObject[] gou = new GameObject[20];//任务完成对号
	/// <summary>
	/// Saved in Awake so refreshMission can put each slot back where it started after scrolling.
	/// </summary>
	private Vector3[] mtext_pos = new Vector3[20];//文字坐标初始
	private Vector3[] mbg_pos = new Vector3[20];//文字坐标初始
	
	/// <summary>
	/// Number of coins already flown; the reward can only start while it is 0.
	/// </summary>
	int coinno;
	public GameObject gold_text;
	public GameObject reward_text;
	public GameObject round;
	
	//消息名称
	private string name_pause = "pause";
	private string name_continue = "continue";
	private string name_getstepgold = "getstepgold";
	private string name_help = "help";
	private string name_flyacoin = "flyacoin";
	private string name_nextround = "nextround";
	private string name_whitebg = "whitebg";
	private string name_home="home";
	private string name_restart="restart";

	int step;
	private string _name;//控制踩上的name
	/// <summary>
	/// Static, so every button shares it: it holds the name of the button last pressed, so a
	/// release over a different button can be ignored.
	/// </summary>
	private static string pushname;
	
	/// <summary>
	/// Marks a moving touch so the swipe check below applies an impulse.
	/// </summary>
	bool flag;
	public Font impact;
	public Font impact_whitegray;
		
	void Awake()
	{
		// Objects m1_text to m20_text, missionbg1 to 20 and gou1 to 20 must all exist, because the
		// loop below reads their transforms.
		mtext[0] = GameObject.Find("m1_text");
		mtext[1] = GameObject.Find("m2_text");
		mtext[2] = GameObject.Find("m3_text");
		mtext[3] = GameObject.Find("m4_text");
		mtext[4] = GameObject.Find("m5_text");
		mtext[5] = GameObject.Find("m6_text");
		mtext[6] = GameObject.Find("m7_text");
		mtext[7] = GameObject.Find("m8_text");
		mtext[8] = GameObject.Find("m9_text");
		mtext[9] = GameObject.Find("m10_text");
		mtext[10] = GameObject.Find("m11_text");
		mtext[11] = GameObject.Find("m12_text");
		mtext[12] = GameObject.Find("m13_text");
		mtext[13] = GameObject.Find("m14_text");
		mtext[14] = GameObject.Find("m15_text");
		mtext[15] = GameObject.Find("m16_text");
		mtext[16] = GameObject.Find("m17_text");
		mtext[17] = GameObject.Find("m18_text");
		mtext[18] = GameObject.Find("m19_text");
		mtext[19] = GameObject.Find("m20_text");
		
		mbg[0] = GameObject.Find("missionbg1");	
		mbg[1] = GameObject.Find("missionbg2");
		mbg[2] = GameObject.Find("missionbg3");
		mbg[3] = GameObject.Find("missionbg4");
		mbg[4] = GameObject.Find("missionbg5");
		mbg[5] = GameObject.Find("missionbg6");
		mbg[6] = GameObject.Find("missionbg7");
		mbg[7] = GameObject.Find("missionbg8");
		mbg[8] = GameObject.Find("missionbg9");
		mbg[9] = GameObject.Find("missionbg10");
		mbg[10] = GameObject.Find("missionbg11");
		mbg[11] = GameObject.Find("missionbg12");	
		mbg[12] = GameObject.Find("missionbg13");
		mbg[13] = GameObject.Find("missionbg14");
		mbg[14] = GameObject.Find("missionbg15");
		mbg[15] = GameObject.Find("missionbg16");
		mbg[16] = GameObject.Find("missionbg17");
		mbg[17] = GameObject.Find("missionbg18");
		mbg[18] = GameObject.Find("missionbg19");
		mbg[19] = GameObject.Find("missionbg20");
		 
		gou[0] = GameObject.Find("gou1");
		gou[1] = GameObject.Find("gou2");
		gou[2] = GameObject.Find("gou3");
		gou[3] = GameObject.Find("gou4");
		gou[4] = GameObject.Find("gou5");
		gou[5] = GameObject.Find("gou6");
		gou[6] = GameObject.Find("gou7");
		gou[7] = GameObject.Find("gou8");
		gou[8] = GameObject.Find("gou9");
		gou[9] = GameObject.Find("gou10");
		gou[10] = GameObject.Find("gou11");
		gou[11] = GameObject.Find("gou12");	
		gou[12] = GameObject.Find("gou13");
		gou[13] = GameObject.Find("gou14");
		gou[14] = GameObject.Find("gou15");
		gou[15] = GameObject.Find("gou16");
		gou[16] = GameObject.Find("gou17");
		gou[17] = GameObject.Find("gou18");
		gou[18] = GameObject.Find("gou19");	
		gou[19] = GameObject.Find("gou20");
		
		for(int i=0;i<mtext.Length;i++)
		{
			mtext_pos[i]=mtext[i].transform.localPosition;
			mbg_pos[i]=mbg[i].transform.localPosition;
		}
	//找到各脚本
		playback_script = GameObject.Find ("playback").GetComponent<playback>();//找到playback脚本对象
		mc_script = GameObject.Find ("mission_controller").GetComponent<mission_controller>();
		player = GameObject.Find ("musicplayer").GetComponent<MusicPlayer>();
		// The cached object name that picks this button's role on every tap.
		_name = name;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// While the small full-screen ad is showing, Escape closes it and no button input is
		// handled.
		if (GameController.currentActivity != null && GameController.currentActivity.Call<bool>("internalIsFullScreenSmallShowing")) {
			if (Input.GetKeyDown(KeyCode.Escape)) {
				GameController.currentActivity.Call("_internalHideFullScreenSmall");
			}
			return;
		}
		// Only the background handles swipes. The line below sets flag in the same frame, so every
		// frame of a moving touch re-checks the drag. A drag above 3 units on an 800-high scale
		// sets slip_v to ±1.5; on a 1600-pixel screen, a 7-pixel drag gives 3.5.
		if (_name == name_whitebg)
		{
			if (Input.touchCount > 0)
			if (Input.GetTouch(0).phase==TouchPhase.Moved)
				flag = true;
		if (Input.touchCount>0 && Input.GetTouch(0).phase==TouchPhase.Moved)
		{
				if (flag)
				{
					if (Input.GetTouch(0).deltaPosition.y*800/Screen.height > 3)
						UIcontroller.slip_v = 1.5f;
					else if (Input.GetTouch(0).deltaPosition.y*800/Screen.height < -3)
						UIcontroller.slip_v = -1.5f;
					flag=false;
				}
		}
		else if (Input.touchCount>0 && Input.GetTouch(0).phase==TouchPhase.Stationary)
				UIcontroller.slip_v*=0.5f;
		else
			UIcontroller.slip_v*=0.9f;
		}
		// A press (mouse down or a began touch over this button) records this button as pressed
		// and plays the click-on sound for touch input.
		if (Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition)
			|| Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began && guiTexture.HitTest(Input.GetTouch(0).position)
			) {
			pushname = _name;
			if (Input.touchCount > 0) {
				if (guiTexture.HitTest(Input.GetTouch(0).position)) {
					MusicPlayer.Play(player.default_source,player.qt_button_click_on);
				}
			}
			ready=true;
		} else if (ready && Input.GetMouseButtonUp(0) && guiTexture.HitTest(Input.mousePosition)//踩上了，踩才有效
			|| Input.touchCount>0 && ready && Input.GetTouch(0).phase == TouchPhase.Ended && guiTexture.HitTest(Input.GetTouch(0).position)
			)
		{
			ready=false;
			// A press that began on another button cancels the release; pushname is cleared either
			// way.
			if (_name != pushname)
			{
				pushname = null;
				return;
			}
			pushname = null;
			// The click-off sound is skipped while the default source is still playing.
			if (!player.default_source.isPlaying) {
				MusicPlayer.Play(player.default_source,player.qt_button_click_off);
			}
			if (_name == name_pause)//暂停对象
			{
				playback_script.pause(true);
				UIcontroller.setPage(UIcontroller.PAGE_PAUSE);
				refreshMission();
				if (GameController.currentActivity != null && !GameController.currentActivity.Call<bool>("isAdFree")) {
					// Without ad-free status, each pause adds to a saved counter, and every third
					// pause (3, 6, 9 and so on) shows the small full-screen ad.
					int pausedCount = PlayerPrefs.GetInt("PauseSumNumberForFullScreen",0) + 1;
					PlayerPrefs.SetInt("PauseSumNumberForFullScreen",pausedCount);
					PlayerPrefs.Save();
					if (pausedCount % 3 == 0) {
						if (GameController.currentActivity != null) {
							GameController.currentActivity.Call("_internalShowFullScreenSmall");
						}
					}
				}
				
			}
			else if (_name == name_continue && UIcontroller.help == false)//继续对象
			{
				playback_script.goon();
				UIcontroller.setPage(UIcontroller.PAGE_GAME);
			}
			else if (_name == name_home && UIcontroller.help == false)//home&restart对象
			{
				// With a positive Global.rate, home opens on the rate page with park as its return
				// page; otherwise it opens on park directly.
				if (Global.rate > 0)
				{
					UIGlobal.page = UIGlobal.PAGE_RATE;
					UIGlobal.lastpage = UIGlobal.PAGE_PARK;
				}
				else
				{
					UIGlobal.page = UIGlobal.PAGE_PARK;
					UIGlobal.lastpage = UIGlobal.PAGE_SKATEBOARD;
				}
				UIcontroller.resetPage();
				// When the saved pause count is a multiple of 3, including 0, the home page is
				// told not to show its full-screen ad.
				if (PlayerPrefs.GetInt("PauseSumNumberForFullScreen",0) % 3 == 0) {
					page_controller.shouldShowFullScreen = false;
				}
				Global.LoadLevel(name_home);
			}
			else if (_name == name_restart && UIcontroller.help == false)//home&restart对象
			{
				UIcontroller.resetPage();
				// Restart reloads whichever level is currently loaded.
				Global.LoadLevel(Application.loadedLevelName);
			}
			else if (_name == name_getstepgold && coinno == 0)
			{							
				// Coins fly in every 0.1 s. The round graphic starts sliding 1.8 s later and steps
				// every 0.01 s. The reward is paid once: a later tap finds coinno past 0.
				InvokeRepeating(name_flyacoin,0,0.1f);
				InvokeRepeating(name_nextround,1.8f,0.01f);
			}
			else if (_name == name_help)//帮助对象
			{
				// While help is on, continue, home and restart ignore taps until help is tapped
				// again.
				UIcontroller.help = !UIcontroller.help;
			}
		}
	}
	
	/// <summary>
	/// Each call, 0.1 s apart, shows the next coin and moves the displayed totals by 11.15 per
	/// coin. With 18 coins, the last step gives (int)(11.15 * 18) = 200, so the reward reads 0 and
	/// gold reads gold * 100 + 200. The call after the last coin adds 2 gold and stops repeating.
	/// </summary>
	void flyacoin()
	{
		if (coinno < flycoins.Length)
		{
			flycoins[coinno].active = true;
			coinno++;
			gold_text.guiText.text = (Global.gold*100+(int)(11.15f*coinno)).ToString();
			reward_text.guiText.text = (200-(int)(11.15f*coinno)).ToString();
		}
		else
		{
			Global.addGold(2);
			CancelInvoke(name_flyacoin);//终止方法
		}
	}
	
	/// <summary>
	/// Every 0.01 s, moves round left by fan_v * 0.2 until its x is -0.99 or less, then stops
	/// repeating.
	/// </summary>
	void nextround()
	{
		if (round.transform.position.x > -0.99f)
		{
			round.transform.Translate(-Vector3.right*UIcontroller.fan_v*0.2f);
		}
		else
		{
			CancelInvoke(name_nextround);
		}
	}
	
	/// <summary>
	/// Missions are numbered from 1 to num_of_missions, and slot p advances once per listed row.
	/// Open unfinished missions take the top slots, and finished ones follow.
	/// </summary>
	public void refreshMission()//刷新任务
	{
		mission_name.format();//初始化按level选择不同名称	
		//先显示未完成的
		int p=0;
		for(int i=1 ; i<=mc_script.num_of_missions;i++)
		{ 
			// Open means numbered up to mission_open; unfinished missions beyond that are not
			// listed. Their text appends getTheCount and sits at z 3 in the normal font with the
			// tick hidden.
			if (i<=mc_script.mission_open && !mc_script.mission_complete[i]){
				mtext[p].guiText.text = mission_name.level[mc_script.sence_no-1][i-1]+mc_script.getTheCount(i);
				mtext[p].transform.localPosition = mtext_pos[p];
				mtext[p].transform.position = new Vector3(mtext[p].transform.position.x, mtext[p].transform.position.y, 3);
				mbg[p].transform.localPosition = mbg_pos[p];
				mtext[p].guiText.font = (Font) impact;
				
				gou[p].guiTexture.color = Color.clear;
				
				p++;
			}
		}
		//再显示完成的
		for(int q=1 ; q<=mc_script.num_of_missions;q++){
			// Finished missions show only their name at z 1, in the gray font, with a green tick.
			if (mc_script.mission_complete[q])	{
				mtext[p].guiText.text = mission_name.level[mc_script.sence_no-1][q-1];
				mtext[p].transform.localPosition = mtext_pos[p];
				mtext[p].transform.position = new Vector3(mtext[p].transform.position.x, mtext[p].transform.position.y, 1);
				mbg[p].transform.localPosition = mbg_pos[p];
				mtext[p].guiText.font = (Font) impact_whitegray;
				
				gou[p].guiTexture.color = Color.green;
								
				p++;
			}
		}
		// Unused slots return to their saved positions.
		for (int i=p;i<mtext.Length;i++)
		{
			mtext[i].transform.localPosition = mtext_pos[i];
			mbg[i].transform.localPosition = mbg_pos[i];
		}
		// The scroll limit grows by 0.215 per listed row; for example, 5 rows give 0.215 * 5 - 1 +
		// 0.09 = 0.165.
		UIcontroller.uicam_ymax = 0.215f*p-1+0.09f;
		// Text slots from index num_of_missions upward are hidden.
		for(int j=mc_script.num_of_missions;j<mtext.Length;j++)
		{
			mtext[j].guiText.enabled = false;
		}
	}
}
