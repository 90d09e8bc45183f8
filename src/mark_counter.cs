/*
 * Tracks the points of the current trick line. Each addScore adds raw points, shows the multiplier
 * tag and starts a 30 s countdown that ticks in 0.01 steps. When the countdown drops below zero,
 * or a failed landing calls finish, the line is banked with its multiplier. Banking adds the
 * points to the totals, saves them, reports them to mission_controller and, after 2 s, lets the
 * timescore panel slide away. Update slides that panel in while counting and out once counting
 * stops.
 */
using UnityEngine;

public class mark_counter : MonoBehaviour {
	/// <summary>
	/// Raw points of the current line before the multiplier; finish resets it to 0.
	/// </summary>
	public static int score;
	private mission_controller script_mission_controller;
	private GameObject score_text;
	private GameObject mul_text;
	private GameObject time_text;
	private GameObject cscore_text;
	private GameObject timescore;
	private string name_countdown="countdown";
	private bool counting;
	/// <summary>
	/// addScore does not reset this, so the 30 s covers the whole line from its first trick; only
	/// finish restores it.
	/// </summary>
	private float time=30;
	void Start () {
		script_mission_controller=GameObject.Find ("mission_controller").GetComponent<mission_controller>();
		score_text=GameObject.Find("score_text");
		cscore_text=GameObject.Find("cscore_text");
		time_text=GameObject.Find("time_text");
		timescore=GameObject.Find("timescore");
		timescore.SetActiveRecursively(false);
	}

	private static string name_mul2=" * 2";
	private static string name_mul3=" * 3";
	private static string name_mul4=" * 4";
	void Update () {
		if(counting){
			if(!timescore.active)
				timescore.SetActiveRecursively(true);
			timescore.transform.localPosition=Vector3.Lerp(timescore.transform.localPosition,Vector3.zero,0.2f);
		}else{
			// The panel eases 10% per frame toward x = -0.5 and deactivates once within 0.01 of
			// it.
			timescore.transform.localPosition=Vector3.Lerp(timescore.transform.localPosition,-0.5f*Vector3.right,0.1f);
			if(Vector3.Distance(timescore.transform.localPosition,-0.5f*Vector3.right)<0.01f){
				timescore.SetActiveRecursively(false);
			}
		}
	}

	public void addScore(int s){
		// A trick landed within 2 s of finish cancels the pending hide, so the panel stays up for
		// the new line.
		CancelInvoke(name_disshow);
		counting=true;
		score+=s;
		// The tag thresholds match those applied in finish: 100 or more gives "* 2", 300 gives "*
		// 3" and 800 gives "* 4".
		if(score>=800){
			score_text.guiText.text=score.ToString()+name_mul4;
		}else if(score>=300){
			score_text.guiText.text=score.ToString()+name_mul3;
		}else if(score>=100){
			score_text.guiText.text=score.ToString()+name_mul2;
		}else{
			score_text.guiText.text=score.ToString();
		}
		if(!IsInvoking(name_countdown)){
			// Started only if not already running, so repeated tricks never stack countdown
			// timers.
			InvokeRepeating(name_countdown,0,0.01f);
		}
	}

	private static string name_lineEnded="Line Ended";
	public void finish(){
		// A line worth no points is skipped entirely: no totals change, no text is set and no hide
		// is scheduled.
		if(score<=0)
			return;
		CancelInvoke(name_countdown);
		int acscore=score;
		// For example, 350 raw points are banked as 1050.
		if(score>=800)
			acscore*=4;
		else if(score>=300)
			acscore*=3;
		else if(score>=100)
			acscore*=2;

		Global.current_score+=acscore;
		cscore_text.guiText.text=Global.current_score.ToString();
		script_mission_controller.response_mark_counter(acscore);
		time_text.guiText.text=name_lineEnded;
		score_text.guiText.text=acscore.ToString();
		score=0;
		time=30;
		Global.total_pts+=acscore;
		PlayerPrefs.SetInt("total_pts",Global.total_pts);
		PlayerPrefs.Save();
		// Title 16 is granted once the saved total reaches 1,000,000, and this is checked on every
		// banked line.
		if(Global.total_pts>=100*10000){
			Global.addTitile(16);
		}
		if (!IsInvoking (name_disshow))
			Invoke (name_disshow,2.0f);
	}

	private static string name_f2="f2";
	/// <summary>
	/// Each tick shows the time to two decimals, then subtracts 0.01; finish fires on the first
	/// tick where time falls below zero.
	/// </summary>
	private void countdown(){
		time_text.guiText.text=time.ToString(name_f2);
		time-=0.01f;
		if(time<0)
			finish();
	}

	private static string name_disshow="disshow";
	private void disshow(){
		counting=false;
	}

}
