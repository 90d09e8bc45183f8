/*
 * Holds the state of twenty daily tasks (phase, reward, scene index and display text per slot) and
 * stores phases in PlayerPrefs. recover loads saved counters and phases once, and Open_dt resets
 * the counters and randomly puts tasks into progress according to Global.level. A phase only moves
 * forward through Accept_dt (OPEN to DOING), Complete_dt (DOING to REWARD) and GetReward_dt
 * (REWARD to DONE), and each of these does nothing when the slot is in any other phase.
 * GetReward_dt also raises the finished-mission total and recomputes the player level through
 * Global.initEXP.
 */
using UnityEngine;

public class DTGlobal
{
	/// <summary>
	/// Phase of each task, one of the DT_ constants; a new array is all zero, which equals
	/// DT_CLOSE.
	/// </summary>
	public static int [] dt_phases = new int[20];
	/// <summary>
	/// Matches dt_names by index; the reward rises from 2 to 5 in blocks of five tasks.
	/// </summary>
	public static int [] dt_rewards = new int[20]{2,2,2,2,2,3,3,3,3,3,4,4,4,4,4,5,5,5,5,5};
	public static int [] dt_sences = new int[20]{0,0,0,1,0,2,0,0,0,0,0,0,0,5,0,0,4,6,0,0};
	public static int [] dt_show = new int[5];
	public static string [] dt_names = new string[20]{"Do 20 ollies","Do 10 50-50 grinds","Get 2400 pts in 30s","Do 10 kickflips (swimming pool)","Do trick once to get only 1 point 10 times","Do any tricks 100 times (abandoned factory)","Do 10 non-stop 360 pop shovits",
												  "Do 5 360-tricks in 30s countdown","Get 3600 pts in 30s","Do trick once to get 300 pts","Do 10 triple-tricks","Do 5 non-stop 360 tricks in 30s","Do any combo tricks once to get 200 pts",
												  "Do 10 grinds (night workout)","Slide at least 10000 meters with mountain board","Do 3 non-stop 360 flips in 30s","Slide around the second floor's track 3 times (fluorescent party)",
												  "Do 2 kickflips when you jump once (rubber duck)","Do a nollie to get 30 pts","Gets 40000 pts in one round"};
	public const int DT_COUNT = 20;
	public const int DT_CLOSE = 0;
	public const int DT_OPEN = 1;
	public const int DT_DOING = 2;
	public const int DT_REWARD = 3;
	public const int DT_DONE = 4;
	private const int WIDTH = 24;
	private const string name_dt = "dt";
	private const string name_mission_done = "mission_done";
	private const string name_gold = "gold";
	private static bool init = false;
	private static bool flag = false;
	private static bool open = false;
	public static bool hasDT = false;
	
	/// <summary>
	/// Rewrites each name in place, turning a space into a line break so lines stay near WIDTH
	/// characters; the init flag stops a second pass over already broken names. From each line
	/// start j it scans back from j+WIDTH for the nearest space, breaks there and continues after
	/// it; e.g. "Do 10 50-50 grinds" has 18 characters, so 0+24 &lt; 18 is false and it stays
	/// unchanged.
	/// </summary>
	public static void format(){  //名字排版 只用一次
		if(init)return;
		init = true;
		for(int k = 0;k < dt_names.Length;k ++){
			string str = dt_names[k];
			char [] cs = str.ToCharArray();
			int j = 0;
			while(j + WIDTH < cs.Length){
				for(int i = j + WIDTH;i >= j;--i)if(cs[i] == ' '){
					cs[i] = '\n';
					j = i+1;
					break;
				}
			}
			dt_names[k] = new string(cs);
		}
	}

	/// <summary>
	/// Runs once per process. It reads seven task counters into mission_controller with 0 as the
	/// default, then each phase from the key "dt" plus its index, treating a missing key as
	/// DT_CLOSE. hasDT becomes true if any slot is not closed.
	/// </summary>
	public static void recover(){
		if(flag)return;
		flag = true;
		mission_controller.dt0_count	= PlayerPrefs.GetInt(logic.name_dt0_count,0);
		mission_controller.dt1_count	= PlayerPrefs.GetInt(logic.name_dt1_count,0);
		mission_controller.dt3_count	= PlayerPrefs.GetInt(logic.name_dt3_count,0);
		mission_controller.dt4_count	= PlayerPrefs.GetInt(logic.name_dt4_count,0);
		mission_controller.dt5_count	= PlayerPrefs.GetInt(logic.name_dt5_count,0);
		mission_controller.dt10_count	= PlayerPrefs.GetInt(logic.name_dt10_count,0);
		mission_controller.dt14_count	= PlayerPrefs.GetInt(logic.name_dt14_count,0);
		for(int i = 0;i < DT_COUNT;++i){
			string str = name_dt + i.ToString();
			if(PlayerPrefs.HasKey(str))dt_phases[i] = PlayerPrefs.GetInt(str);
			else dt_phases[i] = DT_CLOSE;
			if(dt_phases[i] != DT_CLOSE)hasDT = true;
		}
	}
	
	/// <summary>
	/// A closed slot is not written, so its stored key keeps the last value saved for it.
	/// </summary>
	private static void Save_dt(int dt_no){
		if(dt_phases[dt_no] != DT_CLOSE){
			PlayerPrefs.SetInt(name_dt+dt_no.ToString(),dt_phases[dt_no]);
			PlayerPrefs.Save();
		}
	}
	
	/// <summary>
	/// The open flag lets this run at most once per process; later calls change nothing.
	/// </summary>
	public static void Open_dt(){
		if(open)return;
		hasDT = true;
		open = true;
		PlayerPrefs.SetInt(logic.name_dt0_count,0);
		PlayerPrefs.SetInt(logic.name_dt1_count,0);
		PlayerPrefs.SetInt(logic.name_dt3_count,0);
		PlayerPrefs.SetInt(logic.name_dt4_count,0);
		PlayerPrefs.SetInt(logic.name_dt5_count,0);
		PlayerPrefs.SetInt(logic.name_dt10_count,0);
		PlayerPrefs.SetInt(logic.name_dt14_count,0);
		PlayerPrefs.Save();
		// Clearing every slot before drawing means only the tasks chosen below are DOING, and all
		// the others are saved as DT_CLOSE.
		for(int i = 0;i < DT_COUNT;++i)dt_phases[i] = DT_CLOSE;
		// Each branch marks four distinct tasks. Levels 1 and 2 take all four from indexes 0-4,
		// and each do-while redraws until it lands on a slot that is not yet DOING.
		if(Global.level == 1){
			dt_phases[Random.Range(0,5)] = DT_DOING;
			int j;
			do j = Random.Range(0,5); while(dt_phases[j] == DT_DOING);
			dt_phases[j] = DT_DOING;
			do j = Random.Range(0,5); while(dt_phases[j] == DT_DOING);
			dt_phases[j] = DT_DOING;
			do j = Random.Range(0,5); while(dt_phases[j] == DT_DOING);
			dt_phases[j] = DT_DOING;
		}else if(Global.level == 2){
			dt_phases[Random.Range(0,5)] = DT_DOING;
			int j;
			do j = Random.Range(0,5); while(dt_phases[j] == DT_DOING);
			dt_phases[j] = DT_DOING;
			do j = Random.Range(0,5); while(dt_phases[j] == DT_DOING);
			dt_phases[j] = DT_DOING;
			do j = Random.Range(0,5); while(dt_phases[j] == DT_DOING);
			dt_phases[j] = DT_DOING;
		}else if(Global.level == 3){
			// Level 3 takes two from 5-9 and two from 0-4. Level 4 takes two from 10-14 and two
			// from 0-9, and level 5 and above take two from 15-19 and two from 0-14.
			dt_phases[Random.Range(5,10)] = DT_DOING;
			int j;
			do j = Random.Range(5,10); while(dt_phases[j] == DT_DOING);
			dt_phases[j] = DT_DOING;
			dt_phases[Random.Range(0,5)] = DT_DOING;
			do j = Random.Range(0,5); while(dt_phases[j] == DT_DOING);
			dt_phases[j] = DT_DOING;
		}else if(Global.level == 4){
			dt_phases[Random.Range(10,15)] = DT_DOING;
			int j;
			do j = Random.Range(10,15); while(dt_phases[j] == DT_DOING);
			dt_phases[j] = DT_DOING;
			dt_phases[Random.Range(0,10)] = DT_DOING;
			do j = Random.Range(0,10); while(dt_phases[j] == DT_DOING);
			dt_phases[j] = DT_DOING;
		}else if(Global.level == 5){
			dt_phases[Random.Range(15,DT_COUNT)] = DT_DOING;
			int j;
			do j = Random.Range(15,DT_COUNT); while(dt_phases[j] == DT_DOING);
			dt_phases[j] = DT_DOING;
			dt_phases[Random.Range(0,15)] = DT_DOING;
			do j = Random.Range(0,15); while(dt_phases[j] == DT_DOING);
			dt_phases[j] = DT_DOING;
		}else if(Global.level >= 6){
			dt_phases[Random.Range(15,DT_COUNT)] = DT_DOING;
			int j;
			do j = Random.Range(15,DT_COUNT); while(dt_phases[j] == DT_DOING);
			dt_phases[j] = DT_DOING;
			dt_phases[Random.Range(0,15)] = DT_DOING;
			do j = Random.Range(0,15); while(dt_phases[j] == DT_DOING);
			dt_phases[j] = DT_DOING;
		}
		// All twenty phases are written here, closed ones included, unlike Save_dt.
		for(int i = 0;i < DT_COUNT;++i)
			PlayerPrefs.SetInt(name_dt+i.ToString(),dt_phases[i]);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Open_dt only ever sets DT_CLOSE or DT_DOING, so this OPEN-to-DOING step applies only to
	/// phases set elsewhere.
	/// </summary>
	public static void Accept_dt(int dt_no){
		if(dt_phases[dt_no] != DT_OPEN)return;
		dt_phases[dt_no] = DT_DOING;
		Save_dt(dt_no);
	}
	
	public static void Complete_dt(int dt_no){
		if(dt_phases[dt_no] != DT_DOING)return;
		dt_phases[dt_no] = DT_REWARD;
		Save_dt(dt_no);
	}
	
	/// <summary>
	/// initEXP runs before saving, so level and exp already count this mission when mission_done is
	/// stored next to the task's DONE phase.
	/// </summary>
	public static void GetReward_dt(int dt_no){
		if(dt_phases[dt_no] != DT_REWARD)return;
		dt_phases[dt_no] = DT_DONE;
		Global.mission_done ++;
		Global.initEXP();
		PlayerPrefs.SetInt(name_dt+dt_no.ToString(),dt_phases[dt_no]);
		PlayerPrefs.SetInt(name_mission_done,Global.mission_done);
		PlayerPrefs.Save();
	}
}
