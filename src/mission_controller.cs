/*
 * Tracks mission and daily-task progress for one park scene and stores completed missions in
 * PlayerPrefs. Other components report events through the public response_* methods: actions,
 * two-action combos, eaten marks, jumps and score totals. Update polls board position and timers.
 * Each handler tests the open missions of the current sence_no and calls complete or dt_complete.
 * complete marks the mission done, opens the next mission number through open_mission, saves, and
 * updates global level, gold and UI flags. The handlers share streak counters, flags and the
 * sliding time window, so results depend on the order in which events arrive.
 */
using UnityEngine;

public class mission_controller : MonoBehaviour {
	/// <summary>
	/// Last sampled board position for park 4's distance missions; Vector3.zero means "not sampled
	/// yet", so the first Update only seeds it.
	/// </summary>
	Vector3 pos=Vector3.zero;
	public int sence_no;
	public int num_of_missions;
	string name_cap="cap";
	string name_bent_strip="bent_strip";
	string name_yellowstrip="yellowstrip";
	string name_mission_done="mission_done";
	string name_keep="keep";
	string name_dt13_keep="dt13_keep";
	static string name_mission_="mission_";
	static string name__="_"; 
	/// <summary>
	/// Counts down on each OLLIE during the flip-up course; the post-decrement test in
	/// response_action ends the course on the fourth OLLIE.
	/// </summary>
	int jump_times=3;
	/// <summary>
	/// Indexed by mission number from 1 to num_of_missions; slot 0 is allocated but never read, so
	/// mission numbers can be used directly as indexes.
	/// </summary>
	public bool[] mission_complete;
	public static int step_finished_mission_count;
	public static int step=1;
	int continuous_heelflip=0;
	string name_refreshTimeAdder="refreshTimeAdder";
	GUIText info;
	/// <summary>
	/// Number of collectible marks this park wants on the field; 0 until open_mission arms the
	/// collection mission, which stops Update and response_mark_eaten from spawning marks.
	/// </summary>
	int mark_line=0;
	public static int mark_num;
	GameObject skateboard;
	Vector3 blue_pool_center_pos;
	GameObject ring;
	public static MusicPlayer player;
	/// <summary>
	/// Highest mission number that is currently playable; mission_close treats every number above
	/// it as closed, and complete raises it by one.
	/// </summary>
	public int mission_open;
	/// <summary>
	/// Must run before any response_* call or Update, because it sizes mission_complete and sets
	/// mission_open, which mission_close reads.
	/// </summary>
	void Awake () {
		Global.sence_no=sence_no;
		// The extra slot lets mission N live at index N; with 20 missions the array has 21
		// entries.
		mission_complete=new bool[num_of_missions+1];
		int mission_open_count=0;
		for(int i=1;i<=num_of_missions;i++){
			// A mission counts as done only when its "mission_<scene>_<n>" key exists and holds 1,
			// which is the value complete writes.
			mission_complete[i]=PlayerPrefs.HasKey("mission_"+sence_no+"_"+i)&&PlayerPrefs.GetInt("mission_"+sence_no+"_"+i)==1;
			if(!mission_complete[i]){
				// Opens at most the first five unfinished missions, and mission_open ends on the
				// last one opened. Example: missions 1–2 done and 3–20 open gives calls for 3, 4,
				// 5, 6 and 7, and mission_open becomes 7. If every mission is done, the loop opens
				// nothing and mission_open keeps its prior value.
				if(mission_open_count<5){
					mission_open=i;
					open_mission(i);
					mission_open_count++;
				}
			}
		}
		// In debug mode every mission is marked done except number 4, when the array has room for
		// it; this runs after the opening loop, so the missions opened above stay armed.
		if(GameController.debugMission){//debug
			for(int i=1;i<mission_complete.Length;i++){
				mission_complete[i]=true;
			}
			if(mission_complete.Length>=5){
				mission_complete[4]=false;
			}
			Global.missions_passed[1]=19;
		}//debug
		// The mark count is kept per park, so coins collected earlier still count toward the
		// collection mission after a restart.
		if(PlayerPrefs.HasKey("mark_num"+sence_no))
			mark_num=PlayerPrefs.GetInt("mark_num"+sence_no);
		else
			mark_num=0;
	}
	
	
	
	
	/// <summary>
	/// Looks objects up by name, so scenes must contain objects named musicplayer, ring and
	/// skateboard, and park 1 also needs blue_pool_center.
	/// </summary>
	void Start () {
		player=GameObject.Find("musicplayer").GetComponent<MusicPlayer>();
		ring=GameObject.Find("ring");
		skateboard=GameObject.Find("skateboard");
		// Seeds the daily-task distance origin so the first Update measures from the spawn point
		// instead of from the world origin.
		dt14_pos=skateboard.transform.position;
		switch(sence_no){
		case 1:
			blue_pool_center_pos=GameObject.Find("blue_pool_center").transform.position;
			break;
		}
	}
	/// <summary>
	/// total_fly and grind_inch are only written here, so their progress is saved when the
	/// controller is destroyed, not on every change.
	/// </summary>
	void OnDestroy(){
		PlayerPrefs.SetInt("total_fly",(int)Global.total_fly);
		PlayerPrefs.SetInt("grind_inch",Global.grind_inch);
		PlayerPrefs.Save();
	}
	/// <summary>
	/// Static, so park 4's distance total survives a new controller instance within the same run,
	/// but it is not saved to PlayerPrefs.
	/// </summary>
	private static int count_4_11;
	private int continous_meter;
	/// <summary>
	/// Course mode suppresses all mission logic. After that, the method updates global flight time
	/// and distance, runs per-park checks and spawns marks up to mark_line.
	/// </summary>
	void Update () {
		if(CourseGlobal.course)
			return;
		// Adds frame time only while playback is not paused and stops once the total reaches
		// 14000, so title 4 is granted on the single frame that crosses the limit.
		if(Global.total_fly<14000f&&!playback.instance.pausing){
			Global.total_fly+=Time.deltaTime;
			if(Global.total_fly>=14000f)
				Global.addTitile(4);
		}
		// Daily task 14 counts travelled distance only for boards with skate_no 15 or higher.
		if(DTGlobal.dt_phases[14]==DTGlobal.DT_DOING && UIGlobal.skate_no>=15){
			float dist=Vector3.Distance(skateboard.transform.position,dt14_pos);
			// Distance is only banked once it exceeds 1 unit, and only its integer part is added.
			// Example: a step of 1.8 adds 1 and then resets the origin, so the 0.8 is lost. Steps
			// of 1 or less accumulate until they pass 1.
			if(dist>1f){
				dt14_count+=(int)dist;
				PlayerPrefs.SetInt(logic.name_dt14_count,dt14_count);
				PlayerPrefs.Save();
				if(dt14_count>=10000){
					dt_complete(14);
				}
				// The origin moves only after a banked step, so slow movement keeps stretching
				// from the old point instead of being dropped frame by frame.
				dt14_pos=skateboard.transform.position;
			}
		}
		switch(sence_no){
		case 1:
			if(!mission_close(12)){
				// Park 1, mission 12: the ring counts once it is below y -0.3 and within 6.5 units
				// of the pool centre found in Start.
				if(ring.transform.position.y<-0.3f){
					if(Vector3.Distance(ring.transform.position,blue_pool_center_pos)<6.5f)
						complete(12);
				}
			}
			break;
		case 2:
			break;
		case 3:
			if(!mission_close(19)){
				if(Global.buyThisTime)
					complete(19);
			}
			if(!mission_close(20)){
				if(Global.level>=3)
					complete(20);
			}
			break;
		case 4:
			if(!mission_close(1)){
				if(waypoint.pass[0]&&waypoint.pass[1]&&waypoint.pass[2])
					complete(1);
			}
			// Park 4 missions 11 and 15 share one position sample. Mission 11 sums distance for
			// boards with skate_no 15 or higher up to 2000. Mission 15 needs 150 units without the
			// speed dropping to 1 or below.
			if(!mission_close(11)||!mission_close(15)){
				// The zero vector stands for "no sample yet"; the else branch below seeds the
				// sample on the first pass.
				if(pos!=Vector3.zero){
					float dist=Vector3.Distance(skateboard.transform.position,pos);
					if(dist>1f){
						if(!mission_close(11)&&UIGlobal.skate_no>=15){
							count_4_11+=(int)dist;
							if(count_4_11>=2000)
								complete(11);
						}
						if(!mission_close(15)){
							// Any banked step taken at speed 1 or below clears the streak.
							// Example: 100 units, then a slow step, then 60 units gives 60, not
							// 160.
							if(skateboard.rigidbody.velocity.magnitude>1f){
								continous_meter+=(int)dist;
								if(continous_meter>=150)
									complete(15);
							}
							else{
								continous_meter=0;
							}
						}
						// The sample moves only after a step over 1 unit, matching the daily-task
						// distance logic above.
						pos=skateboard.transform.position;
					}
				}
				else{
					pos=skateboard.transform.position;
				}
			}
			// Accumulates airborne time; landing on the surface flagged collision_check.yeguang
			// after more than 1 s of air completes the mission, and any other landing clears the
			// timer.
			if(!mission_close(20)){
				if(collision_check.air)
					fly_time+=Time.deltaTime;
				else if(collision_check.yeguang&&fly_time>1f)
					complete(20);
				else
					fly_time=0f;
			}
			break;
		case 6:
			// Park 6, mission 1: the board must climb from above y 1 to above y 9 in under 5 s.
			// Dropping below y 1 restarts the timer. Reaching y 9 too slowly leaves the timer
			// unchanged until the board drops again.
			if(!mission_close(1)){
				if(skateboard.transform.position.y>9f){
					if(climb_time<5f)
						complete(1);
				}
				else if(skateboard.transform.position.y>1f){
					climb_time+=Time.deltaTime;
				}
				else
					climb_time=0f;
			}
			break;
		case 8:
			// While paused, the break leaves the switch, so airtime neither grows nor resets; the
			// mark spawn check after the switch still runs.
			if(!mission_close(5)){
				if(playback.instance.pausing)
					break;
				if(collision_check.air)
					fly_time+=Time.deltaTime;
				else if(fly_time>1.2f)
					complete(5);
				else
					fly_time=0f;
			}
			break;
		}
		// Runs every frame while fewer marks have been eaten than the park's target, so spawning
		// does not depend on an eaten event.
		if(mark_num<mark_line)
			mark.createOne();
	}//Update
	/// <summary>
	/// Returns true for a mission that is finished or not yet opened. Example: with mission_open 7,
	/// missions 8 and up are closed even if never completed.
	/// </summary>
	bool mission_close(int no){
		return no>mission_open||mission_complete[no];
	}
	/// <summary>
	/// Arms the helper for a newly opened mission: a sliding score window for timed missions, or a
	/// mark target for collection missions. Each park uses its own mission numbers. Numbers beyond
	/// the last mission can only arrive from complete.
	/// </summary>
	void open_mission(int no){
		switch(sence_no){
		case 1:
			if(no==9)
				createTimeAdder(20,2);
			else if(no==15)
				mark_line=10;
			else if(no>num_of_missions){
				// Reached when complete opens the number after the last mission. Parks 1 and 2
				// unlock the next park only when every mission in the array is done, and only
				// once.
				bool unlock=true;
				for(int i=1;i<=num_of_missions;i++){
					if(!mission_complete[i]){
						unlock=false;
						break;
					}
				}
				if(unlock&&!Global.hasPark(2)){
					Global.addNewPark(2);
					UIcontroller.newpark=true;
				}
			}
			break;
		case 2:
			if(no==6)
				createTimeAdder(30,5);
			else if(no==16)
				mark_line=10;
			else if(no>num_of_missions){
				bool unlock=true;
				for(int i=1;i<=num_of_missions;i++){
					if(!mission_complete[i]){
						unlock=false;
						break;
					}
				}
				if(unlock&&!Global.hasPark(3)){
					Global.addNewPark(3);
					UIcontroller.newpark=true;
				}
			}
			break;
		case 3:
			if(no==10)
				createTimeAdder(30,5);
			else if(no==12)
				mark_line=10;
			break;
		case 4:
			if(no==7)
				mark_line=20;
			else if(no==12)
				createTimeAdder(10,2);
			break;
		case 5:
			if(no==9)
				createTimeAdder(45,10);
			else if(no==15)
				mark_line=20;
			break;
		case 6:
			if(no==7)
				createTimeAdder(30,5);
			else if(no==14)
				mark_line=20;
			break;
		case 7:
			if(no==6)
				mark_line=12;
			else if(no==20)
				createTimeAdder(10,2);
			break;
		case 8:
			if(no==2)
				mark_line=14;
			else if(no==14)
				createTimeAdder(10,2);
			break;
		}
	}
	/// <summary>
	/// Reacts to a collected mark: hides the live mark, pays one gold, persists the new count,
	/// spawns the next mark while under mark_line, and completes the park's collection mission at
	/// its target.
	/// </summary>
	public void response_mark_eaten(){
		if(CourseGlobal.course)
			return;
		// The live mark may already be gone, so hiding it is skipped when there is no reference.
		if(mark.live!=null)
			mark.live.SetActiveRecursively(false);
		MusicPlayer.Play(player.default_source,player.qt_cost_money);
		Global.addGold(1);
		UIcontroller.coin=true;
		// The count is saved before the threshold checks, so a crash after collecting still keeps
		// the coin toward the collection mission.
		mark_num++;
		PlayerPrefs.SetInt("mark_num"+sence_no,mark_num);
		PlayerPrefs.Save();
		// The spawn limit and the mission thresholds below use the same number per park, so the
		// last spawn happens just before the target is reached.
		if(mark_num<mark_line)
			mark.createOne();
		switch(sence_no){
		case 1:
			// tryUnlockTitle18 is called after complete, because complete writes this mission's
			// PlayerPrefs key, which collected reads back.
			if(!mission_close(15)&&mark_num>=10){
				complete(15);
				tryUnlockTitle18();
			}
			break;
		case 2:
			if(!mission_close(16)&&mark_num>=10){
				complete(16);
				tryUnlockTitle18();
			}
			break;
		case 3:
			if(!mission_close(12)&&mark_num>=10){
				complete(12);
				tryUnlockTitle18();
			}
			break;
		case 4:
			if(!mission_close(7)&&mark_num>=20){
				complete(7);
				tryUnlockTitle18();
			}
			break;
		case 5:
			if(!mission_close(15)&&mark_num>=20){
				complete(15);
				tryUnlockTitle18();
			}
			break;
		case 6:
			if(!mission_close(14)&&mark_num>=20){
				complete(14);
				tryUnlockTitle18();
			}
			break;
		case 7:
			if(!mission_close(6)&&mark_num>=12){
				complete(6);
				tryUnlockTitle18();
			}
			break;
		case 8:
			if(!mission_close(2)&&mark_num>=14){
				complete(2);
				tryUnlockTitle18();
			}
			break;
		}
	}
	/// <summary>
	/// Grants title 18 only when the collection mission of all eight parks is stored as done; the
	/// pairs match the mission numbers tested in response_mark_eaten.
	/// </summary>
	void tryUnlockTitle18(){
		if(collected(1,15)&&collected(2,16)&&collected(3,12)&&collected(4,7)&&collected(5,15)&&collected(6,14)&&collected(7,6)&&collected(8,2))
			Global.addTitile(18);
	}
	/// <summary>
	/// Reads stored state, not mission_complete, so it sees other parks' missions as well as this
	/// one.
	/// </summary>
	bool collected(int sno,int mno){
		return PlayerPrefs.HasKey(name_mission_+sno+name__+mno)&&(PlayerPrefs.GetInt(name_mission_+sno+name__+mno)==1);
	}
	/// <summary>
	/// Handles one finished action: updates global grind distance, the flip-up course, daily tasks,
	/// and then this park's missions. Streak counters here reset when a different action arrives,
	/// so call order matters.
	/// </summary>
	public void response_action(string actname,int add_score){
		if(CourseGlobal.course)
			return;
		// Every grind or slide adds 3 until the total reaches 140000, and crossing that limit
		// grants title 3 once.
		if(Global.grind_inch<140000){
			if(includeGrind(actname)||actname=="BOARD SLIDE"||actname=="NORMAL SLIDE"||actname=="NOSE SLIDE"||actname=="RAIL SLIDE"||actname=="TAIL SLIDE"){
				Global.grind_inch+=3;
				if(Global.grind_inch>=140000)
					Global.addTitile(3);
			}
		}
		// Post-decrement compares the old value. Starting at 3, the tests see 3, 2, 1 and 0, so
		// the fourth OLLIE ends the course and returns to the game page.
		if(CourseGlobal.course_no==CourseGlobal.COURSE_FLIPUP&&actname=="OLLIE"){
			if(jump_times--==0){
				CourseGlobal.course_no=CourseGlobal.COURSE_NONE;
				UIcontroller.course_text.active=false;
				PlayerPrefs.SetInt("course",0);
				MusicPlayer.Play(player.mission,player.re_mission_complete);
				UIcontroller.setPage(UIcontroller.PAGE_GAME);
			}
		}
		// Counters for tasks 0, 1, 3, 4, 5 and 10 are saved on every increment, so they resume
		// after a restart. In debug mode the threshold drops to 1.
		if(DTGlobal.dt_phases[0]==DTGlobal.DT_DOING){
			if(actname=="OLLIE"){
				dt0_count++;
				PlayerPrefs.SetInt(logic.name_dt0_count,dt0_count);
				PlayerPrefs.Save();
				if(GameController.debugMission){
					if(dt0_count>=1)
						dt_complete(0);
				}else
				if(dt0_count>=20)
					dt_complete(0);
			}
		}
		if(DTGlobal.dt_phases[1]==DTGlobal.DT_DOING){
			if(actname=="50 50 GRIND"){
				dt1_count++;
				PlayerPrefs.SetInt(logic.name_dt1_count,dt1_count);
				PlayerPrefs.Save();
				if(GameController.debugMission){
					if(dt1_count>=1)
						dt_complete(1);
				}else
				if(dt1_count>=10)
					dt_complete(1);
			}
		}
		// Task 3 counts kickflips only in park 1.
		if(DTGlobal.dt_phases[3]==DTGlobal.DT_DOING){
			if(sence_no==1)
			if(actname=="KICKFLIP"){
				dt3_count++;
				PlayerPrefs.SetInt(logic.name_dt3_count,dt3_count);
				PlayerPrefs.Save();
				if(GameController.debugMission){
					if(dt3_count>=1)
						dt_complete(3);
				}else
				if(dt3_count>=10)
					dt_complete(3);
			}
		}
		// Task 4 counts actions whose score is exactly 1.
		if(DTGlobal.dt_phases[4]==DTGlobal.DT_DOING){
			if(add_score==1){
				dt4_count++;
				PlayerPrefs.SetInt(logic.name_dt4_count,dt4_count);
				PlayerPrefs.Save();
				if(GameController.debugMission){
					if(dt4_count>=1)
						dt_complete(4);
				}else
				if(dt4_count>=10)
					dt_complete(4);
			}
		}
		// Task 5 counts every action reported in park 2, whatever its name.
		if(DTGlobal.dt_phases[5]==DTGlobal.DT_DOING){
			if(sence_no==2){
				dt5_count++;
				PlayerPrefs.SetInt(logic.name_dt5_count,dt5_count);
				PlayerPrefs.Save();
				if(GameController.debugMission){
					if(dt5_count>=1)
						dt_complete(5);
				}else
				if(dt5_count>=100)
					dt_complete(5);
			}
		}
		// Task 6 counts consecutive 360 POP SHOVE-ITs; this counter is not saved, so a restart
		// begins the streak at 0.
		if(DTGlobal.dt_phases[6]==DTGlobal.DT_DOING){
			if(actname=="360 POP SHOVE-IT"){
				dt6_count++;
				if(GameController.debugMission){
					if(dt6_count>=1)
						dt_complete(6);
				}else
				if(dt6_count>=10)
					dt_complete(6);
			}
			else{
				// Any other action breaks the streak. Example: three 360 POP SHOVE-ITs and then an
				// OLLIE sets the count back to 0.
				dt6_count=0;
			}
		}
		// Task 7 counts 360 pop shove-it variants and 360 FLIP without a reset here;
		// response_mark_counter clears it.
		if(DTGlobal.dt_phases[7]==DTGlobal.DT_DOING){
			if(actname=="360 POP SHOVE-IT" ||actname=="360 FLIP" ||actname=="FS 360 POP SHOVE-IT" ||actname=="NOLLIE 360 POP SHOVE-IT" ||actname=="NOLLIE FS 360 POP SHOVE-IT"){
				dt7_count++;
				if(GameController.debugMission){
					if(dt7_count>=1)
						dt_complete(7);
				}else
				if(dt7_count>=5)
					dt_complete(7);
			}
		}
		// Task 9 needs one action worth at least 300 points.
		if(DTGlobal.dt_phases[9]==DTGlobal.DT_DOING){
			if(GameController.debugMission){
				if(add_score>=1)
					dt_complete(9);
			}else
			if(add_score>=300)
				dt_complete(9);
		}
		if(DTGlobal.dt_phases[10]==DTGlobal.DT_DOING){
			if(actname=="TRIPLE HEELFLIP" ||actname=="TRIPLE KICKFLIP"){
				dt10_count++;
				PlayerPrefs.SetInt(logic.name_dt10_count,dt10_count);
				PlayerPrefs.Save();
				if(GameController.debugMission){
					if(dt10_count>=1)
						dt_complete(10);
				}else
				if(dt10_count>=10)
					dt_complete(10);
			}
		}
		// Task 11 needs three consecutive 360 variants; another action here or a mark counter
		// event resets the count.
		if(DTGlobal.dt_phases[11]==DTGlobal.DT_DOING){
			if(actname=="360 POP SHOVE-IT" ||actname=="360 FLIP" ||actname=="FS 360 POP SHOVE-IT" ||actname=="NOLLIE 360 POP SHOVE-IT" ||actname=="NOLLIE FS 360 POP SHOVE-IT"){
				dt11_count++;
				if(GameController.debugMission){
					if(dt11_count>=1)
						dt_complete(11);
				}else
				if(dt11_count>=3)
					dt_complete(11);
			}else
				dt11_count=0;
		}
		// Task 13 in park 5 checks 10 s after a grind whether the board is still on a strip;
		// earlier pending checks are not cancelled.
		if(DTGlobal.dt_phases[13]==DTGlobal.DT_DOING){
			if(sence_no==5){
				if(actname=="50 50 GRIND" ||actname=="5 0 GRIND" ||actname=="CROOKED GRIND" ||actname=="NOSE GRIND" ||actname=="SMITH GRIND"){
					Invoke(name_dt13_keep,10f);
				}
			}
		}
		// Task 15 needs three 360 FLIPs in a row.
		if(DTGlobal.dt_phases[15]==DTGlobal.DT_DOING){
			if(actname=="360 FLIP"){
				dt15_count++;
				if(GameController.debugMission){
					if(dt15_count>=1)
						dt_complete(15);
				}else
				if(dt15_count>=3)
					dt_complete(15);
			}else
				dt15_count=0;
		}
		// Task 18 needs a NOLLIE worth at least 30 points.
		if(DTGlobal.dt_phases[18]==DTGlobal.DT_DOING){
			if(GameController.debugMission){
				if(actname=="NOLLIE" &&add_score>=1)
					dt_complete(18);
			}else
			if(actname=="NOLLIE" &&add_score>=30)
				dt_complete(18);
		}
		// Per-park missions; each block first asks mission_close, so finished and unopened
		// missions ignore the action.
		switch(sence_no){
		case 1:
			if(!mission_close(1))
			if(actname=="KICKFLIP"){
				complete(1);
			}
			// Heelflip streak: three HEELFLIPs in a row complete mission 2, and any other action
			// clears the streak. The counter is set back to 0 after completion.
			if(!mission_close(2)){
				if(actname=="HEELFLIP"){
					continuous_heelflip++;
				}
				else{
					continuous_heelflip=0;
				}
				if(continuous_heelflip==3){
					complete(2);
					continuous_heelflip=0;
				}
			}
			if(!mission_close(3)){
				if(skateboard.transform.position.y<-0.3f)
					if(skateboard.transform.position.z<18f)
						if(actname=="VARIAL HEELFLIP" ||actname=="VARIAL KICKFLIP" ||actname=="LATE KICKFLIP" ||actname=="LATE HEELFLIP" ||actname=="KICKFLIP" ||actname=="INWARD HEELFLIP" ||actname=="HEELFLIP" ||actname=="HARD FLIP" ||actname=="DOUBLE KICKFLIP" ||actname=="DOUBLE HEELFLIP" ||actname=="NIGHTMARE FLIP"){
						complete(3);
					}
			}
			// Grind-and-hold pattern: each grind cancels the pending check, records which mission
			// it belongs to, and schedules keep. The mission completes only if the board is still
			// on a strip when keep runs, 3 s after the latest grind.
			if(!mission_close(6))
			if(includeGrind(actname)){
				// Only one keep check may be pending, since keep_mission_no is shared; cancelling
				// first keeps it tied to the most recent grind.
				if(IsInvoking(name_keep))
					CancelInvoke(name_keep);
				keep_mission_no=6;
				Invoke(name_keep,3f);
			}
			if(!mission_close(7))
			if(actname=="360 FLIP" && add_score>=150){
				complete(7);
			}
			if(!mission_close(8))
			if(actname=="50 50 GRIND"){
				complete(8);
			}
			// Each NOLLIE adds a point to the sliding window that open_mission(9) created with 20
			// s and alarm 2, so two NOLLIEs within about 20 s complete the mission.
			if(!mission_close(9))
			if(actname=="NOLLIE"){
				addScore(1);
			}
			if(!mission_close(10))
			if(actname=="HARD FLIP"){
				complete(10);
			}
			// Mission 11 needs a KICKFLIP as the very next action after a grind: a grind sets the
			// flag, and every non-grind action clears it after the check.
			if(!mission_close(11)){
				if(includeGrind(actname)){
					after_grind=true;
				}
				else{
					if(after_grind&&actname=="KICKFLIP")
						complete(11);
					after_grind=false;
				}
			}
			if(!mission_close(13)){
				if(actname=="KICKFLIP" && siderosphere.cross)
					complete(13);
			}
			if(!mission_close(14)){
				if(add_score>=200 && collision_check.grass)
					complete(14);
			}
			break;
		case 2:
			if(!mission_close(1))
			if(UIGlobal.skate_no!=0)
			if(actname=="VARIAL HEELFLIP" ||actname=="VARIAL KICKFLIP" ||actname=="LATE KICKFLIP" ||actname=="LATE HEELFLIP" ||actname=="KICKFLIP" ||actname=="INWARD HEELFLIP" ||actname=="HEELFLIP" ||actname=="HARD FLIP" ||actname=="DOUBLE KICKFLIP" ||actname=="DOUBLE HEELFLIP" ||actname=="NIGHTMARE FLIP"){
				complete(1);
			}
			if(!mission_close(2))
			if(actname=="LATE HEELFLIP"){
				complete(2);
			}
			if(!mission_close(3)){
				if(actname=="50 50 GRIND" ||actname=="5 0 GRIND" ||actname=="NOSE GRIND"){
					complete(3);
				}
			}
			if(!mission_close(5))
			if(actname=="NIGHTMARE FLIP"){
				complete(5);
			}
			// Kickflips feed the 30 s window that needs 5 points; any other action calls
			// resetTimeAdder, which empties the window, so the kickflips must be consecutive.
			if(!mission_close(6)){
				if(actname=="KICKFLIP"){
					addScore(1);
				}
				else{
					resetTimeAdder();
				}
			}
			if(!mission_close(7))
			if(actname=="KICKFLIP" && container_check.on){
				complete(7);
			}
			if(!mission_close(10)){
				if(actname=="POP SHOVE-IT"){
					continuous++;
				}else{
					continuous=0;
				}
				if(continuous>=3){
					complete(10);
					continuous=0;
				}
			}
			if(!mission_close(12)){
				// && binds tighter than ||, so this reads (POP SHOVE-IT on a strip) or the false
				// pop shove-it action anywhere.
				if(actname=="POP SHOVE-IT" && strip_check.on||actname==action.name_false_pop_shove_it){
					complete(12);
				}
			}
			// Both varial flags persist across actions, so the two varials may be done in any
			// order with other tricks between them.
			if(!mission_close(13)){
				if(actname=="VARIAL HEELFLIP"){
					varial_heelflip=true;
				}
				else if(actname=="VARIAL KICKFLIP"){
					varial_kickflip=true;
				}
				if(varial_heelflip&&varial_kickflip){
					complete(13);
				}
			}
			if(!mission_close(14))
			if(add_score==1){
				complete(14);
			}
			if(!mission_close(15))
			if(actname=="540 POP SHOVE-IT" ||actname=="FS 540 POP SHOVE-IT" ||actname=="NOLLIE 540 POP SHOVE-IT" ||actname=="NOLLIE FS 540 POP SHOVE-IT"){
				complete(15);
			}
			if(!mission_close(17))
			if(actname=="NOSE SLIDE"){
				complete(17);
			}
			if(!mission_close(18))
			if(actname=="LATE KICKFLIP"){
				complete(18);
			}
			if(!mission_close(19))
			if(actname=="FS POP SHOVE-IT"){
				count_2_19++;
				if(count_2_19>=5)
					complete(19);
			}
			break;
		case 3:
			// Any listed grind or slide schedules keep for 6 s; the mission completes if the board
			// is still on a strip then.
			if(!mission_close(1)){
				if( actname=="50 50 GRIND" ||actname=="5 0 GRIND" ||actname=="NOSE GRIND" ||actname=="BOARD SLIDE" ||actname=="NOSE SLIDE" ||actname=="RAIL SLIDE" ||actname=="TAIL SLIDE"){
					if(IsInvoking(name_keep))
						CancelInvoke(name_keep);
					keep_mission_no=1;
					Invoke(name_keep,6f);
				}
			}
			if(!mission_close(2))
				if(actname=="50 50 GRIND" ||actname=="5 0 GRIND" ||actname=="CROOKED GRIND" ||actname=="NOSE GRIND" ||actname=="SMITH GRIND"){
				if(add_score>=400){
					complete(2);
				}
			}
			// Compares the current strip's name with "cap"; strip_check.strip is read without a
			// null test here.
			if(!mission_close(3))
			if(actname=="50 50 GRIND"){
				if(strip_check.strip.name==name_cap){
					complete(3);
				}
			}
			// Three 360 HARD FLIPs in a row; the static counter keeps the streak across controller
			// instances in one run.
			if(!mission_close(4)){
				if(actname=="360 HARD FLIP"){
					count_3_4++;
					if(count_3_4>=3){
						complete(4);
					}
				}
				else
					count_3_4=0;
			}
			if(!mission_close(5))
			if(actname=="SMITH GRIND"){
				complete(5);
			}
			if(!mission_close(6)){
				if(actname=="360 POP SHOVE-IT"){
					times++;
					if(times>=10)
					{
						times=0;
						complete(6);
					}
				}else{
					times=0;
				}
			}
			if(!mission_close(7))
			if(actname=="CROOKED GRIND"){
				if(IsInvoking(name_keep))
					CancelInvoke(name_keep);
				keep_mission_no=7;
				Invoke(name_keep,3f);
			}
			if(!mission_close(8)){
				if(actname=="NOLLIE POP SHOVE-IT"){
					count_3_8++;
					if(count_3_8>=3){
						complete(8);
					}
				}
				else
					count_3_8=0;
			}
			// height is recorded by response_jump at the take-off; the POP SHOVE-IT must land more
			// than 0.5 units lower than that.
			if(!mission_close(9))
			if(actname=="POP SHOVE-IT"){
				if(height-skateboard.transform.position.y>0.5f)
					complete(9);
			}
			if(!mission_close(10)){
				if(actname=="360 FLIP" ||actname=="360 POP SHOVE-IT" ||actname=="FS 360 POP SHOVE-IT" ||actname=="NOLLIE 360 POP SHOVE-IT" ||actname=="NOLLIE FS 360 POP SHOVE-IT"){
					addScore(1);
				}
			}
			if(!mission_close(11)){
				if(collision_check.wood){
					if(actname=="DOUBLE HEELFLIP" ||actname=="DOUBLE KICKFLIP")
						complete(11);
				}
			}
			if(!mission_close(13))
			if(actname=="NOLLIE VARIAL HEELFLIP"){
				complete(13);
			}
			if(!mission_close(16))
			if(actname=="IMPOSSIBLE"){
				complete(16);
			}
			// Completes on any action while the selected board's skate_no is between 7 and 11
			// inclusive.
			if(!mission_close(18)){
				if(UIGlobal.skate_no>=7&&UIGlobal.skate_no<=11)
					complete(18);
			}
			break;
		case 4:
			if(!mission_close(2))
			if(add_score>=150 && collision_check.yeguang){
				complete(2);
			}
			// Any action worth 200 or more counts except the listed grinds and slides.
			if(!mission_close(3))
			if(add_score>=200 && actname!="50 50 GRIND" &&actname!="5 0 GRIND" &&actname!="CROOKED GRIND" &&actname!="NOSE GRIND" &&actname!="SMITH GRIND" &&actname!="BOARD SLIDE" &&actname!="NOSE SLIDE" &&actname!="RAIL SLIDE" &&actname!="TAIL SLIDE"){
				complete(3);
			}
			if(!mission_close(4)){
				if(actname=="50 50 GRIND" ||actname=="5 0 GRIND" ||actname=="CROOKED GRIND" ||actname=="NOSE GRIND" ||actname=="SMITH GRIND"){
					if(strip_check.strip.name==name_bent_strip)
						complete(4);
				}
			}
			if(!mission_close(5))
			if(actname=="NOLLIE" && add_score>=30){
				complete(5);
			}
			if(!mission_close(6))
			if(actname=="KICKFLIP" && container_check.on){
				complete(6);
			}
			if(!mission_close(8))
			if(actname=="TAIL SLIDE" && add_score>=300){
				complete(8);
			}
			// 540 variants feed the window that open_mission(12) created with 10 s and alarm 2.
			if(!mission_close(12)){
				if(actname=="540 POP SHOVE-IT" ||actname=="FS 540 POP SHOVE-IT" ||actname=="NOLLIE 540 POP SHOVE-IT" ||actname=="NOLLIE FS 540 POP SHOVE-IT"){
					addScore(1);
				}
			}
			if(!mission_close(13)){
				if(actname=="50 50 GRIND" ||actname=="5 0 GRIND" ||actname=="CROOKED GRIND" ||actname=="NOSE GRIND" ||actname=="SMITH GRIND"){
					if(IsInvoking(name_keep))
						CancelInvoke(name_keep);
					keep_mission_no=13;
					Invoke(name_keep,4f);
				}
			}
			// Counts flip tricks in total without a streak reset; after reaching 5 the counter is
			// cleared and the mission completes.
			if(!mission_close(14)){
				if(actname=="360 FLIP" ||actname=="HARD FLIP" ||actname=="NIGHTMARE FLIP" ||actname=="NOLLIE HARD FLIP" ||actname=="DOUBLE KICKFLIP" ||actname=="KICKFLIP" ||actname=="LATE KICKFLIP" ||actname=="NOLLIE VARIAL KICKFLIP" ||actname=="VARIAL KICKFLIP" ||actname=="DOUBLE HEELFLIP" ||actname=="HEELFLIP" ||actname=="INWARD HEELFLIP" ||actname=="LATE HEELFLIP" ||actname=="NOLLIE INWARD HEELFLIP" ||actname=="NOLLIE VARIAL HEELFLIP" ||actname=="VARIAL HEELFLIP"){
					count_4_14++;
					if(count_4_14>=5){
						count_4_14=0;
						complete(14);
					}
				}
			}
			if(!mission_close(16))
			if(actname=="360 HARD FLIP"){
				complete(16);
			}
			if(!mission_close(17))
			if(add_score>=200){
				// The second floor: above y 1.5 and beyond 11 in x or z. The same test in
				// response_jump sets second_floor.
				if(skateboard.transform.position.y>1.5f 
					&& (Mathf.Abs(skateboard.transform.position.x)>11.0f 
					|| Mathf.Abs(skateboard.transform.position.z)>11.0f))
					complete(17);
			}
			// second_floor is set by response_jump, so a kickflip that started on the upper level
			// and ends below y 1 completes mission 18.
			if(!mission_close(18)){
				if(actname=="KICKFLIP"|| actname=="DOUBLE KICKFLIP"){
					if(second_floor){
						if(skateboard.transform.position.y<1f){
							complete(18);
						}
					}
				}
			}
			if(!mission_close(19)){
				if(actname=="TRIPLE HEELFLIP" || actname=="TRIPLE KICKFLIP"){
					complete(19);
				}
			}
			break;
		case 5:
			if(!mission_close(1))
			if(include540(actname)){
				complete(1);
			}
			if(!mission_close(3)){
				if(skateboard.transform.position.y>8f && actname=="360 POP SHOVE-IT"){
					complete(3);
				}
			}
			// Park 5 tests for a null strip before reading its name, unlike the park 3 and park 4
			// strip checks.
			if(!mission_close(4))
			if(strip_check.strip!=null && strip_check.strip.name==name_yellowstrip){
				if(actname=="50 50 GRIND" ||actname=="5 0 GRIND" ||actname=="CROOKED GRIND" ||actname=="NOSE GRIND" ||actname=="SMITH GRIND"){
					complete(4);
				}
			}
			if(!mission_close(5))
			if(actname=="NOLLIE" && collision_check.blue){
					complete(5);
			}
			if(!mission_close(7)){
				if(actname=="POP SHOVE-IT"){
					if(collision_check.wood ||collision_check.blue)
						complete(7);
				}
			}
			if(!mission_close(8)){
				if(actname=="RAIL SLIDE"||actname=="BOARD SLIDE" ||actname=="NOSE SLIDE" ||actname=="TAIL SLIDE"){
					if(IsInvoking(name_keep))
						CancelInvoke(name_keep);
					keep_mission_no=8;
					Invoke(name_keep,3f);
				}
			}
			if(!mission_close(9)){
				if(actname=="360 FLIP" ||actname=="360 POP SHOVE-IT" ||actname=="FS 360 POP SHOVE-IT" ||actname=="NOLLIE 360 POP SHOVE-IT" ||actname=="NOLLIE FS 360 POP SHOVE-IT"){
					addScore(1);
				}
				else{
					resetTimeAdder();
				}
			}
			if(!mission_close(10)){
				if(actname=="TRIPLE HEELFLIP"||actname=="TRIPLE KICKFLIP"){
					complete(10);
				}
			}
			if(!mission_close(11))
			if(actname=="NOLLIE HARD FLIP"){
				complete(11);
			}
			if(!mission_close(12))
			if(add_score>=400){
				complete(12);
			}
			if(!mission_close(13))
			if(actname=="KICKFLIP" && collision_check.blue){
				complete(13);
			}
			// Counts actions scored exactly 1; the static counter survives a new controller in the
			// same run but is not saved.
			if(!mission_close(14))
			if(add_score==1){
				count_5_14++;
				if(count_5_14>=5)
					complete(14);
			}
			if(!mission_close(17)){
				if(skateboard.transform.position.y>7f){
					
					if(actname=="TRIPLE HEELFLIP" ||actname=="TRIPLE KICKFLIP")
						complete(17);
				}
			}
			if(!mission_close(18))
			if(actname=="360 FLIP"){
				count_5_18++;
				if(count_5_18>=5){
					complete(18);
				}
			}
			if(!mission_close(20))
			if(actname=="NOLLIE FS 360 POP SHOVE-IT"){
				complete(20);
			}
			break;
		case 6:
			if(!mission_close(2))
			if(actname=="50 50 GRIND" ||actname=="5 0 GRIND" ||actname=="CROOKED GRIND" ||actname=="NOSE GRIND" ||actname=="SMITH GRIND"){
				if(IsInvoking(name_keep))
					CancelInvoke(name_keep);
				keep_mission_no=2;
				Invoke(name_keep,7f);
			}
			// Each counter stops at 3, so extra kickflips do not stand in for pop shove-its;
			// getTheCount shows both as x/3.
			if(!mission_close(5)){
				if(actname=="KICKFLIP" && kickflip<3){
					kickflip++;
				}
				else if(actname=="POP SHOVE-IT" && pop_shove_it<3)
					pop_shove_it++;
				if(kickflip>=3 && pop_shove_it>=3){
					complete(5);
				}
			}
			if(!mission_close(6))
			if(actname=="SMITH GRIND" && add_score>=200){
				complete(6);
			}
			if(!mission_close(7)){
				if(actname=="360 FLIP" ||actname=="360 POP SHOVE-IT" ||actname=="FS 360 POP SHOVE-IT" ||actname=="NOLLIE 360 POP SHOVE-IT" ||actname=="NOLLIE FS 360 POP SHOVE-IT"){
					addScore(1);
				}
				else{
					resetTimeAdder();
				}
			}
			if(!mission_close(8))
			if(actname=="NIGHTMARE FLIP"){
				if(skateboard.transform.position.y<-0.5f)
					complete(8);
			}
			if(!mission_close(9))
			if(actname=="IMPOSSIBLE"){
				count_6_9++;
				if(count_6_9>=5)
					complete(9);
			}
			if(!mission_close(10))
			if(actname=="KICKFLIP"){
				if(skateboard.transform.position.z>50f)
					complete(10);
			}
			if(!mission_close(12))
				if(actname=="CROOKED GRIND" && add_score>=200){
				complete(12);
			}
			if(!mission_close(15))
			if(actname=="360 FLIP"){
				count_6_15++;
				if(count_6_15>=10)
					complete(15);
			}
			if(!mission_close(16))
			if(actname=="LATE HEELFLIP"){
				count_6_16++;
				if(count_6_16>=5)
					complete(16);
			}
			if(!mission_close(17)){
				if(actname=="DOUBLE HEELFLIP" ||actname=="DOUBLE KICKFLIP"){
					if(add_score>=100)
						complete(17);
				}
			}
			if(!mission_close(18))
			if(actname=="FS 540 POP SHOVE-IT"){
				count_6_18++;
				if(count_6_18>=5)
					complete(18);
			}
			// Nollie variants count only while the board is below y -0.5, and five are needed in
			// total.
			if(!mission_close(20)){
				if(skateboard.transform.position.y<-0.5f)
				if(includeNollie(actname)){
					count_6_20++;
					if(count_6_20>=5)
						complete(20);
				}
			}
			break;
		case 7:
			if(!mission_close(1))
			if(actname=="NOLLIE 360 HARD FLIP"){
				complete(1);
			}
			if(!mission_close(2))
			if(collision_check.wood&&actname=="360 HARD FLIP"){
				complete(2);
			}
			if(!mission_close(3)){
				if(actname=="LATE HEELFLIP" ||actname=="LATE KICKFLIP"){
					count_7_3++;
					if(count_7_3>=3)
						complete(3);
				}
				else
					count_7_3=0;
			}
			if(!mission_close(4))
			if(collision_check.wood &&add_score>=200){
				complete(4);
			}
			if(!mission_close(5))
			if(collision_check.grass&&actname=="KICKFLIP"){
				complete(5);
			}
			if(!mission_close(7)){
				if(actname=="50 50 GRIND" ||actname=="5 0 GRIND" ||actname=="NOSE GRIND" ||actname=="CROOKED GRIND" ||actname=="SMITH GRIND"){
					if(IsInvoking(name_keep))
						CancelInvoke(name_keep);
					keep_mission_no=7;
					Invoke(name_keep,3f);
				}
			}
			if(!mission_close(9)){
				if(actname=="TRIPLE HEELFLIP" ||actname=="TRIPLE KICKFLIP"){
					count_7_9++;
					if(count_7_9>=3)
						complete(9);
				}
			}
			if(!mission_close(10))
			if(add_score>=300){
				complete(10);
			}
			if(!mission_close(11)){
				if(collision_check.wood &&add_score==1)
					complete(11);
			}
			// Three grinds in a row; any non-grind action resets the streak.
			if(!mission_close(14)){
				if(includeGrind(actname)){
					count_7_14++;
					if(count_7_14>=3)
						complete(14);
				}else
					count_7_14=0;
			}
			if(!mission_close(15))
			if(actname=="50 50 GRIND"){
				count_7_15++;
				if(count_7_15>=3)
					complete(15);
			}
			if(!mission_close(16)){
				if(actname=="360 FLIP"){
					count_7_16++;
					if(count_7_16>=3)
						complete(16);
				}else
					count_7_16=0;
			}
			if(!mission_close(17))
			if(add_score>=200 && collision_check.wood){
				complete(17);
			}
			if(!mission_close(18)){
				if(actname=="NOLLIE INWARD HEELFLIP"){
					count_7_18++;
					if(count_7_18>=2)
						complete(18);
				}else
					count_7_18=0;
			}
			if(!mission_close(19)){
				if(actname=="50 50 GRIND" ||actname=="5 0 GRIND" ||actname=="NOSE GRIND" ||actname=="CROOKED GRIND" ||actname=="SMITH GRIND"){
					if(IsInvoking(name_keep))
						CancelInvoke(name_keep);
					keep_mission_no=19;
					Invoke(name_keep,5f);
				}
			}
			if(!mission_close(20)){
				if(actname=="TRIPLE HEELFLIP" ||actname=="TRIPLE KICKFLIP"){
					addScore(1);
				}
			}
			break;
		case 8:
			if(!mission_close(1))
			if(actname=="360 VARIAL HEELFLIP"){
				complete(1);
			}
			if(!mission_close(3)){
				if(include540(actname))
					complete(3);
			}
			if(!mission_close(4))
			if(collision_check.wood&&actname=="NOLLIE VARIAL KICKFLIP"){
				complete(4);
			}
			if(!mission_close(6)){
				if(actname=="KICKFLIP"){
					count_8_6++;
					if(count_8_6>=10)
						complete(6);
				}else
					count_8_6=0;
			}
			if(!mission_close(8))
			if(actname=="360 FLIP"){
				count_8_8++;
				if(count_8_8>=3)
					complete(8);
			}
			if(!mission_close(9)){
				if(actname=="HARD FLIP"){
					count_8_9++;
					if(count_8_9>=3)
						complete(9);
				}
				else
					count_8_9=0;
			}
			if(!mission_close(10))
			if(add_score==1){
				complete(10);
			}
			if(!mission_close(12)){
				if(actname=="DOUBLE HEELFLIP" ||actname=="DOUBLE KICKFLIP"){
					count_8_12++;
					if(count_8_12>=3)
						complete(12);
				}
				else
					count_8_12=0;
			}
			// Nollie variants feed the window that open_mission(14) created with 10 s and alarm 2.
			if(!mission_close(14))
				if(includeNollie(actname))
					addScore(1);
			if(!mission_close(15))
			if(actname=="720 POP SHOVE-IT"){
				complete(15);
			}
			if(!mission_close(16)){
				if(actname=="IMPOSSIBLE"){
					count_8_16++;
					if(count_8_16>=5)
						complete(16);
				}
				else
					count_8_16=0;
			}
			if(!mission_close(17))
			if(actname=="FS 540 POP SHOVE-IT"){
				count_8_17++;
				if(count_8_17>=3)
					complete(17);
			}
			if(!mission_close(19)){
				if(actname=="NIGHTMARE FLIP"){
					count_8_19++;
					if(count_8_19>=3)
						complete(19);
				}
				else
					count_8_19=0;
			}
			if(!mission_close(20))
			if(actname=="360 POP SHOVE-IT"){
				count_8_20++;
				if(count_8_20>=3)
					complete(20);
			}
			break;
		}
	}
	/// <summary>
	/// Matches the NOLLIE action and the listed nollie variants by exact string; any other name
	/// returns false.
	/// </summary>
	static bool includeNollie(string actname){
		return actname=="NOLLIE" 
			|| actname=="NOLLIE 360 POP SHOVE-IT" 
			|| actname=="NOLLIE 540 POP SHOVE-IT" 
			|| actname=="NOLLIE 720 POP SHOVE-IT" 
			|| actname=="NOLLIE FS 360 POP SHOVE-IT" 
			|| actname=="NOLLIE FS 540 POP SHOVE-IT" 
			|| actname=="NOLLIE FS 720 POP SHOVE-IT" 
			|| actname=="NOLLIE FS POP SHOVE-IT" 
			|| actname=="NOLLIE HARD FLIP" 
			|| actname=="NOLLIE INWARD HEELFLIP" 
			|| actname=="NOLLIE POP SHOVE-IT" 
			|| actname=="NOLLIE VARIAL HEELFLIP" 
			|| actname=="NOLLIE VARIAL KICKFLIP" 
			|| actname=="NOLLIE 360 FLIP" 
			|| actname=="NOLLIE 360 HARD FLIP" 
			|| actname=="NOLLIE 360 INWARD HEELFLIP" 
			|| actname=="NOLLIE 360 VARIAL HEELFLIP"; 
	}
	/// <summary>
	/// Only the five grinds; slides are tested separately where a mission needs them.
	/// </summary>
	static bool includeGrind(string actname){
		return actname=="50 50 GRIND" 
			|| actname=="5 0 GRIND" 
			|| actname=="CROOKED GRIND" 
			|| actname=="NOSE GRIND" 
			|| actname=="SMITH GRIND";
	}
	static bool include540(string actname){
		return actname=="540 POP SHOVE-IT" 
			|| actname=="FS 540 POP SHOVE-IT" 
			|| actname=="NOLLIE 540 POP SHOVE-IT" 
			|| actname=="NOLLIE FS 540 POP SHOVE-IT";
	}
	/// <summary>
	/// Handles a two-action combo, with actname1 first, actname2 second and add_score the combo
	/// score. It checks daily tasks 12 and 17 and then the park's combo missions.
	/// </summary>
	public void response_combo(string actname1,string actname2,int add_score){
		if(CourseGlobal.course)
			return;
		if(DTGlobal.dt_phases[12]==DTGlobal.DT_DOING){
			if(GameController.debugMission){
				if(add_score>=1)
					dt_complete(12);
			}else
			if(add_score>=200)
				dt_complete(12);
		}
		if(DTGlobal.dt_phases[17]==DTGlobal.DT_DOING){
			if(GameController.debugMission){
				if(actname1=="KICKFLIP" && actname2=="LATE KICKFLIP")
					dt_complete(17);
			}else
			if(actname1=="KICKFLIP" && actname2=="LATE KICKFLIP")
				dt_complete(17);
		}
		switch(sence_no){
		case 2:
			if(!mission_close(4))
			if(GameController.debugMission){
				if(actname1=="360 POP SHOVE-IT" &&actname2=="KICKFLIP")
					complete(4);
			}else
			if(actname1=="360 POP SHOVE-IT" &&actname2=="KICKFLIP")
				complete(4);
			// Park 2, mission 8 completes on any combo while it is open.
			if(!mission_close(8)){
				complete(8);
			}
			if(!mission_close(9))
			if(actname1=="HEELFLIP" || actname1=="LATE HEELFLIP"){
				if(actname2=="LATE HEELFLIP"){
					complete(9);
				}
			}
			break;
		case 3:
			if(!mission_close(15))
			if(actname1=="POP SHOVE-IT"&&includeGrind(actname2)){
				complete(15);
			}
			if(!mission_close(17)){
				if(GameController.debugMission){
					if(add_score>=1)
						complete(17);
				}else
				if(add_score>=300)
					complete(17);
			}
			break;
		case 4:
			if(!mission_close(9))
			if(actname1=="NOLLIE POP SHOVE-IT"){
				if(actname2=="360 FLIP" ||actname2=="HARD FLIP" ||actname2=="NIGHTMARE FLIP" ||actname2=="NOLLIE HARD FLIP" ||actname2=="DOUBLE KICKFLIP" ||actname2=="KICKFLIP" ||actname2=="LATE KICKFLIP" ||actname2=="NOLLIE VARIAL KICKFLIP" ||actname2=="VARIAL KICKFLIP" ||actname2=="DOUBLE HEELFLIP" ||actname2=="HEELFLIP" ||actname2=="INWARD HEELFLIP" ||actname2=="LATE HEELFLIP" ||actname2=="NOLLIE INWARD HEELFLIP" ||actname2=="NOLLIE VARIAL HEELFLIP" ||actname2=="VARIAL HEELFLIP"){
					complete(9);
				}
			}
			break;
		case 5:
			if(!mission_close(2))
			if(GameController.debugMission){
				if(add_score>=1)
					complete(2);
			}else
			if(add_score>=300)
				complete(2);
			if(!mission_close(6)){
				if(actname1=="HEELFLIP"){
					if(actname2=="50 50 GRIND" ||actname2=="5 0 GRIND" ||actname2=="NOSE GRIND" ||actname2=="CROOKED GRIND" ||actname2=="SMITH GRIND")
						complete(6);
				}
			}
			if(!mission_close(16))
			if(actname1=="POP SHOVE-IT" && actname2=="RAIL SLIDE")
				complete(16);
			if(!mission_close(19))
			if(GameController.debugMission){
				if(add_score>=1)
					complete(19);
			}else
			if(add_score>=450)
				complete(19);
			break;
		case 6:
			if(!mission_close(3))
			if(actname1=="KICKFLIP" || actname1=="LATE KICKFLIP"){
				if(actname2=="LATE KICKFLIP")
					complete(3);
			}
			if(!mission_close(4))
			if(actname1=="HEELFLIP" || actname1=="LATE HEELFLIP"){
				if(actname2=="LATE HEELFLIP")
					complete(4);
			}
			if(!mission_close(19))
			if(actname1=="POP SHOVE-IT" && actname2=="KICKFLIP")
				complete(19);
			break;
		case 7:
			if(!mission_close(12))
			if(includeNollie(actname1) || includeNollie(actname2)){
				complete(12);
			}
			if(!mission_close(13))
			if(actname1=="FS POP SHOVE-IT"){
				if(actname2=="KICKFLIP"||actname2=="LATE KICKFLIP")
					complete(13);
			}
			break;
		case 8:
			if(!mission_close(11))
			if(include540(actname1) || include540(actname2)){
				complete(11);
			}
			if(!mission_close(13))
			if(actname1=="POP SHOVE-IT" && actname2=="KICKFLIP"){
				complete(13);
			}
			if(!mission_close(18))
			if(GameController.debugMission){
				if(add_score>=1)
					complete(18);
			}else
			if(add_score>=250)
				complete(18);
			break;
		}
	}
	/// <summary>
	/// s is a score total supplied by the caller. Tasks 7 and 11 have their counters cleared here,
	/// and task 19 adds each s toward 40000 in this instance only.
	/// </summary>
	public void response_mark_counter(int s){
		if(CourseGlobal.course)
			return;
		if(DTGlobal.dt_phases[2]==DTGlobal.DT_DOING){
			if(GameController.debugMission){
				if(s>=1)
					dt_complete(2);
			}else
			if(s>=2400)
				dt_complete(2);
		}
		// Clearing counts here makes tasks 7 and 11 need their tricks between two counter reports.
		if(DTGlobal.dt_phases[7]==DTGlobal.DT_DOING){
			dt7_count=0;
		}
		if(DTGlobal.dt_phases[8]==DTGlobal.DT_DOING){
			if(GameController.debugMission){
				if(s>=1)
					dt_complete(8);
			}else
			if(s>=3600)
				dt_complete(8);
		}
		if(DTGlobal.dt_phases[11]==DTGlobal.DT_DOING){
			dt11_count=0;
		}
		// Sums reported totals. Example: reports of 15000, 15000 and 12000 reach 42000 and
		// complete on the third.
		if(DTGlobal.dt_phases[19]==DTGlobal.DT_DOING){
			dt19_count+=s;
			if(GameController.debugMission){
				if(dt19_count>=1)
					dt_complete(19);
			}else
			if(dt19_count>=40000)
				dt_complete(19);
		}
		switch(sence_no){
		case 1:
			if(!mission_close(5))
			if(GameController.debugMission){
				if(s>=1)
					complete(5);
			}else
			if(s>=2400)
				complete(5);
			break;
		case 2:
			if(!mission_close(11))
			if(GameController.debugMission){
				if(Global.current_score>=1)
					complete(11);
			}else
			if(Global.current_score>=20000)
				complete(11);
			if(!mission_close(20))
			if(GameController.debugMission){
				if(s>=1)
					complete(20);
			}else
			if(s>=3600)
				complete(20);
			break;
		case 3:
			// Park 3, mission 14 wants a total of at least 800 and below 2400; in debug mode any
			// report completes it.
			if(!mission_close(14))
			if(GameController.debugMission){
				complete(14);
			}else
			if(s<2400  &&  s>=800)
				complete(14);
			break;
		case 4:
			if(!mission_close(10))
			if(GameController.debugMission){
				if(s>=1)
					complete(10);
			}else
			if(s>=3200)
				complete(10);
			break;
		case 6:
			if(!mission_close(11))
			if(GameController.debugMission){
				if(s>=1)
					complete(11);
			}else
			if(s>=5000)
				complete(11);
			if(!mission_close(13))
			if(GameController.debugMission){
				if(Global.current_score>=1)
					complete(13);
			}else
			if(Global.current_score>=50000)
				complete(13);
			break;
		case 7:
			if(!mission_close(8))
			if(GameController.debugMission){
				if(s>=1)
					complete(8);
			}else
			if(s>=2000)
				complete(8);
			break;
		// Park 8 uses strict greater-than, so exactly 2000 does not complete mission 7.
		case 8:
			if(!mission_close(7))
			if(GameController.debugMission){
				if(s>1)
					complete(7);
			}else
			if(s>2000)
				complete(7);
			break;
		}
	}
	/// <summary>
	/// Completes one mission: opens the next number, updates UI flags, experience, gold and level,
	/// persists the result, and logs analytics events through the host activity.
	/// </summary>
	void complete(int mission_no){
		// Opening the next number keeps the number of open missions the same after each
		// completion.
		mission_open++;
		MusicPlayer.Play(player.mission,player.re_mission_complete);
		mission_complete[mission_no]=true;
		// Runs the new mission's setup; if the number is past the last mission, parks 1 and 2
		// check for a park unlock instead.
		open_mission(mission_open);
		UIcontroller.complete=true;
		UIcontroller.daily=false;
		// The level is compared before and after recalculation so the level-up flag and log fire
		// only when initEXP raises it.
		int prelevel=Global.level;
		Global.mission_done++;
		Global.initEXP();
		if(Global.level>prelevel){
			UIcontroller.levelup=true;
			GameController.currentActivity.Call("flurryLog", "level", "level",Global.level+"");
		}
		Global.missions_passed[sence_no]++;
		Global.addGold(1);
		// Writes the key Awake and collected read back as done.
		PlayerPrefs.SetInt(name_mission_+sence_no+"_"+mission_no,1);
		PlayerPrefs.SetInt(name_mission_done,Global.mission_done);
		PlayerPrefs.Save();
		// The rate counter rises once, when park 1's passed count reaches exactly 3.
		if(sence_no==1){
			if(Global.missions_passed[1]==3 ){
				Global.rate++;
				PlayerPrefs.SetInt("rate",Global.rate);
				PlayerPrefs.Save();
			}
			
			GameController.currentActivity.Call("flurryLog","park1","mission_no",""+mission_no);
			GameController.currentActivity.Call("flurryLog","park1","mission_count",Global.missions_passed[sence_no]+"");
		}
		if(Global.firstGame){
			GameController.currentActivity.Call("flurryLog","firstGame","mission_count",Global.mission_done+"");
		}
	}
	/// <summary>
	/// Plays the same sound as a mission, flags the UI as a daily completion, and hands the task
	/// number to DTGlobal.Complete_dt.
	/// </summary>
	void dt_complete(int dt_no){
		MusicPlayer.Play(player.mission,player.re_mission_complete);
		UIcontroller.daily=true;
		DTGlobal.Complete_dt(dt_no);
		GameController.currentActivity.Call("flurryLogEvent","completeDailyTask");
	}
	/// <summary>
	/// Scheduled by the grind-and-hold blocks; it rechecks the strip flag after the delay and
	/// completes whichever mission last set keep_mission_no.
	/// </summary>
	void keep(){
		if(strip_check.on){
			complete(keep_mission_no);
		}
	}
	/// <summary>
	/// Scheduled 10 s after a park 5 grind; completes daily task 13 only if the board is still on a
	/// strip.
	/// </summary>
	void dt13_keep(){
		if(strip_check.on){
			dt_complete(13);
		}
	}
	/// <summary>
	/// Called at take-off; records state that response_action compares on landing.
	/// </summary>
	public void response_jump(){
		if(CourseGlobal.course)
			return;
		switch(sence_no){
		case 1:
			if(!mission_close(4)){
				complete(4);
			}
			break;
		case 3:
			// Stores the take-off height for park 3, mission 9.
			if(!mission_close(9)){
				height=skateboard.transform.position.y;
			}
			break;
		case 4:
			// Uses the same bounds as mission 17's test, so second_floor is true only for jumps
			// started above y 1.5 and beyond 11 in x or z.
			if(!mission_close(18)){
				if(skateboard.transform.position.y>1.5f 
					&& (Mathf.Abs(skateboard.transform.position.x)>11.0f 
					|| Mathf.Abs(skateboard.transform.position.z)>11.0f))
					second_floor=true;
				else
					second_floor=false;
			}
			break;
		}
	}
	/// <summary>
	/// Fired by addScore when the window total reaches the alarm; maps each park to the mission
	/// number open_mission armed with createTimeAdder.
	/// </summary>
	void response_timeAdderAlarm(){
		if(CourseGlobal.course)
			return;
		switch(sence_no){
		case 1:
			if(!mission_close(9))
				complete(9);
			break;
		case 2:
			if(!mission_close(6)){
				complete(6);
			}
			break;
		case 3:
			if(!mission_close(10))
				complete(10);
			break;
		case 4:
			if(!mission_close(12))
				complete(12);
			break;
		case 5:
			if(!mission_close(9))
			complete(9);
			break;
		case 6:
			if(!mission_close(7))
			complete(7);
			break;
		case 7:
			if(!mission_close(20)){
				complete(20);
			}
			break;
		case 8:
			if(!mission_close(14))
			complete(14);
			break;
		}
		
	}
	/// <summary>
	/// State of the sliding score window: time is the window length in seconds, alarm the total
	/// needed, index the current one-second slot and score the running total across all slots.
	/// </summary>
	int time;
	int alarm;
	int index;
	int score;
	int[] second_score;
	/// <summary>
	/// Starts an empty window. InvokeRepeating with a delay of 1 and a period of 1 advances one
	/// slot per second.
	/// </summary>
	void createTimeAdder(int time,int alarm){
		this.time=time;
		this.alarm=alarm;
		index=0;
		score=0;
		// One slot per second; a window of 30 gives 30 slots.
		second_score=new int[time];
		InvokeRepeating(name_refreshTimeAdder,1,1);
	}
	/// <summary>
	/// Adds to the running total and the current slot; reaching the alarm stops the timer before
	/// firing, so the alarm fires at most once per window.
	/// </summary>
	void addScore(int s){
		score+=s;
		second_score[index]+=s;
		if(score>=alarm){
			CancelInvoke(name_refreshTimeAdder);
			response_timeAdderAlarm();
		}
	}
	/// <summary>
	/// Advances to the next slot, wrapping at time, and drops that slot's old points. Example with
	/// time 20: points added in the first second sit in slot 0 and are removed on the twentieth
	/// tick, so each point counts for 19 to 20 s.
	/// </summary>
	void refreshTimeAdder(){
		index++;
		if(index>=time){
			index=0;
		}
		score-=second_score[index];
		second_score[index]=0;
	}
	/// <summary>
	/// Cancels and rebuilds the window with the same length and alarm, discarding all points; used
	/// where any other action breaks the streak.
	/// </summary>
	void resetTimeAdder(){
		CancelInvoke(name_refreshTimeAdder);
		createTimeAdder(time,alarm);
	}
	/// <summary>
	/// Airtime for the park 4 and park 8 landing missions; only one park runs per controller, so
	/// they share it.
	/// </summary>
	float fly_time;
	float climb_time;
	/// <summary>
	/// Daily-task counters are static so getTheDTCount can read them without an instance. Several
	/// of them are saved under logic's key names.
	/// </summary>
	public static int dt14_count;
	Vector3 dt14_pos;
	public static int dt0_count;
	public static int dt1_count;
	public static int dt3_count;
	public static int dt4_count;
	public static int dt5_count;
	public static int dt6_count;
	public static int dt7_count;
	public static int dt10_count;
	public static int dt11_count;
	public static int dt15_count;
	int dt19_count;
	/// <summary>
	/// Mission that the pending keep call should complete; overwritten by each grind-and-hold block
	/// before it schedules keep.
	/// </summary>
	int keep_mission_no;
	/// <summary>
	/// Static counters keep their values for later controller instances in the same run; instance
	/// counters start from zero with each new controller. Neither kind is saved.
	/// </summary>
	static int count_2_19;
	/// <summary>
	/// Take-off height recorded by response_jump for park 3, mission 9.
	/// </summary>
	float height;
	static int count_3_4;
	int count_3_8;
	int count_4_14;
	static int count_5_14;
	static int count_5_18;
	static int count_6_9;
	static int count_6_15;
	static int count_6_16;
	static int count_6_18;
	static int count_6_20;
	static int count_7_3;
	static int count_7_9;
	static int count_7_14;
	static int count_7_15;
	int count_7_16;
	int count_7_18;
	int times;
	bool after_grind;
	bool varial_heelflip;
	bool varial_kickflip;
	int continuous=0;
	int kickflip=0;
	int pop_shove_it=0;
	int count_8_6;
	static int count_8_8;
	int count_8_9;
	static int count_8_12;
	int count_8_16;
	static int count_8_17;
	int count_8_19;
	static int count_8_20;
	/// <summary>
	/// Set on each park 4 jump while mission 18 is open; it tells whether the jump started from the
	/// upper level.
	/// </summary>
	bool second_floor;
	/// <summary>
	/// Builds "(count/target)" text for the daily tasks whose counters are tracked here; other task
	/// numbers get an empty string.
	/// </summary>
	public static string getTheDTCount(int no){
		if(no==0)
			return "("+dt0_count+"/20)";
		else if(no==1)
			return "("+dt1_count+"/10)";
		else if(no==3)
			return "("+dt3_count+"/10)";
		else if(no==4)
			return "("+dt4_count+"/10)";
		else if(no==5)
			return "("+dt5_count+"/100)";
		else if(no==10)
			return "("+dt10_count+"/10)";
		else if(no==14)
			return "("+dt14_count+"/10000)";
		return string.Empty;
	}
	/// <summary>
	/// Builds progress text for counted missions in this park; completed missions and missions
	/// without a counter get an empty string.
	/// </summary>
	public string getTheCount(int no){
		// no indexes mission_complete directly, so it must be between 1 and num_of_missions.
		if(mission_complete[no])
			return string.Empty;
		switch(sence_no){
		case 1:
			if(no==15){
				return "("+mark_num+"/10)";
			}
			return string.Empty;
		case 2:
			if(no==16){
				return "("+mark_num+"/10)";
			}
			if(no==19){
				return "("+count_2_19+"/5)";
			}
			return string.Empty;
		case 3:
			if(no==12){
				return "("+mark_num+"/10)";
			}
			return string.Empty;
		case 4:
			if(no==7){
				return "("+mark_num+"/20)";
			}
			if(no==11){
				return "("+count_4_11+"/2000)";
			}
			if(no==14){
				return "("+count_4_14+"/5)";
			}
			return string.Empty;
		case 5:
			if(no==14){
				return "("+count_5_14+"/5)";
			}
			if(no==15){
				return "("+mark_num+"/20)";
			}
			if(no==18){
				return "("+count_5_18+"/5)";
			}
			return string.Empty;
		case 6:
			if(no==5){
				return "("+kickflip+"/3)("+pop_shove_it+"/3)";
			}
			if(no==9){
				return "("+count_6_9+"/5)";
			}
			if(no==14){
				return "("+mark_num+"/20)";
			}
			if(no==15){
				return "("+count_6_15+"/10)";
			}
			if(no==16){
				return "("+count_6_16+"/5)";
			}
			if(no==18){
				return "("+count_6_18+"/5)";
			}
			// Parks 6, 7 and 8 break out of the switch instead of returning, so unmatched numbers
			// reach the final empty return.
			break;
		case 7:
			if(no==6){
				return "("+mark_num+"/12)";
			}
			if(no==9){
				return "("+count_7_9+"/3)";
			}
			if(no==15){
				return "("+count_7_15+"/3)";
			}
			break;
		case 8:
			if(no==2){
				return "("+mark_num+"/14)";
			}
			if(no==8){
				return "("+count_8_8+"/3)";
			}
			if(no==17){
				return "("+count_8_17+"/3)";
			}
			if(no==20){
				return "("+count_8_20+"/3)";
			}
			break;
		}
		return string.Empty;
	}
}
