/*
 * Shows trick names and points and routes each landed trick to scoring. If the board lands
 * upright, putstring scores the trick, or a combo with first_action, reports it to
 * mission_controller and adds it to mark_counter. A landing that is not upright banks the line
 * through finish and shows FAILED. In the tutorial's pop lesson, the plain pop shove-it names
 * advance the course. Update slides the text right, holds it for 50 frames between x 0.5 and 1.2,
 * and clears it past 1.2.
 */
using UnityEngine;

public class show : MonoBehaviour {
	/// <summary>
	/// Frames left in the hold between x 0.5 and 1.2; putstring resets it to 50 for each new trick.
	/// </summary>
	int frame=50;
	GameObject skateboard;
	GUIText text1,score,scoremaohao;
	GUIText text1_s,score_s,scoremaohao_s;
	private mission_controller script_mc;
	private mark_counter script_mark_counter;
	/// <summary>
	/// Start clears this to null. A non-empty value makes the next putstring treat the trick as a
	/// combo with it, and it is cleared after use.
	/// </summary>
	public string first_action;
	public Font greenFont;
	public Font redFont;
	public Font whiteFont;
	private string name_blank=string.Empty;
	/// <summary>
	/// Start position of the text slide, restored by each putstring.
	/// </summary>
	private Vector3 b_pos=new Vector3(-000.2f,0.7f,0.0f);

	void Start () { 
		text1=GetComponent<GUIText>();
		score=GameObject.Find("score").guiText;
		scoremaohao=GameObject.Find("scoremaohao").guiText;

		text1_s=GameObject.Find("text1_s").guiText;
		text1_s.text=string.Empty;
		score_s=GameObject.Find("score_s").guiText;
		score_s.text=string.Empty;
		scoremaohao_s=GameObject.Find("scoremaohao_s").guiText;
		scoremaohao_s.text=string.Empty;

		skateboard=GameObject.Find("skateboard");
		script_mc=GameObject.Find("mission_controller").GetComponent<mission_controller>();
		script_mark_counter=Camera.main.GetComponent<mark_counter>();
		first_action=null;
	}
	
	void Update () {
		// The text moves at 1 unit/s: starting from x -0.2 it reaches 0.5 after 0.7 s, holds for
		// 50 frames, then moves on until it is cleared past 1.2.
		if(transform.position.x<0.5f){
			transform.Translate(Vector3.right*Time.deltaTime);
		}else if(transform.position.x<1.2f){
			if(frame>0){
				frame--;
			}else{
				transform.Translate(Vector3.right*Time.deltaTime);
			};
		}else{
			text1.text=name_blank;
		}
	}

	private static string name_score="Score:";
	private static string name_failed="FAILED";
	public void putstring(string actname){
		// A landing counts only if the board's up axis points above horizontal; any other landing
		// fails the line.
		if(skateboard.transform.up.y>0){
			if(CourseGlobal.course&&CourseManager.step==CourseManager.STEP_POP){
				// Only these four names count toward the pop lesson. comp_value is 0 when POP
				// begins, so the first one reaches 1 and ends the course.
				if(actname=="POP SHOVE-IT"||actname=="360 POP SHOVE-IT"||actname=="540 POP SHOVE-IT"||actname=="720 POP SHOVE-IT"){
					CourseManager.comp_value+=1;
					if(CourseManager.comp_value>=1.0f)
						CourseManager.instance.MoveDone();
				}
			}
			int score;
			if(first_action==null||first_action==name_blank){//one trick
				text1.text=actname;
				score=calculateScore(actname);
				script_mc.response_action(actname,score);
			}else{
				// When OLLIE follows another trick, only the first trick is scored and reported;
				// the ollie adds nothing.
				if(actname=="OLLIE"){//combo ollie
					text1.text=first_action;
					score=calculateScore(first_action);
					script_mc.response_action(first_action,score);
				}else{//combo
					text1.text=first_action+"\n"+actname;
					// A combo scores the sum of both tricks and reports each action with that
					// combined score, then the combo itself. The sum also accumulates into
					// nice_combo, which grants title 17 at 500,000.
					score=calculateScore(first_action)+calculateScore(actname);
					script_mc.response_action(first_action,score);
					script_mc.response_action(actname,score);
					script_mc.response_combo(first_action,actname,score);
					
					Global.nice_combo+=score;
					PlayerPrefs.SetInt("nice_combo",Global.nice_combo);
					PlayerPrefs.Save();
					if(Global.nice_combo>=50*10000){
						Global.addTitile(17);
					}
				}
				first_action=null;
			}

			transform.position=b_pos;
			frame=50;
			// this.score is the GUIText field; the plain score here is the local int computed
			// above.
			this.score.text=score.ToString();
			scoremaohao.font=whiteFont;
			scoremaohao.text=name_score;

			script_mark_counter.addScore(score);
		}else{
			// A failed landing still banks the points gathered so far through finish, then shows
			// the trick names with FAILED in red and no score.
			script_mark_counter.finish();
			if(first_action==null||first_action==name_blank){//one trick
				text1.text=actname;
			}else{
				if(actname=="OLLIE"){//combo ollie
					text1.text=first_action;
				}else{//combo
					text1.text=first_action+"\n"+actname;
				}
				first_action=null;
			}

			transform.position=b_pos;
			frame=50;
			scoremaohao.font=redFont;
			scoremaohao.text=name_failed;
			// This branch has no local score, so score here is the GUIText field.
			score.text=name_blank;
		}
	}

	/// <summary>
	/// Names not matched below keep the default range of 1 to 50. Grinds and slides add a speed
	/// bonus. last_action_name is overwritten on each call, so after a combo it holds the second
	/// trick's name.
	/// </summary>
	private int calculateScore(string actname){
		int lowerbound=1;
		int upperbound=50;
		int velocity=0;
		Global.last_action_name=actname;
		if(actname=="OLLIE"){
			lowerbound=1;
			upperbound=50;
		}else if(actname=="NOLLIE"){
			lowerbound=1;
			upperbound=50;
		}else if(actname=="POP SHOVE-IT"){
			lowerbound=1;
			upperbound=80;
		}else if(actname=="FS POP SHOVE-IT"){
			lowerbound=1;
			upperbound=80;
		}else if(actname=="NOLLIE POP SHOVE-IT"){
			lowerbound=1;
			upperbound=80;
		}else if(actname=="NOLLIE FS POP SHOVE-IT"){
			lowerbound=1;
			upperbound=80;
		}else if(actname=="360 POP SHOVE-IT"){
			lowerbound=1;
			upperbound=160;
		}else if(actname=="FS 360 POP SHOVE-IT"){
			lowerbound=1;
			upperbound=160;
		}else if(actname=="NOLLIE 360 POP SHOVE-IT"){
			lowerbound=1;
			upperbound=160;
		}else if(actname=="NOLLIE FS 360 POP SHOVE-IT"){
			lowerbound=1;
			upperbound=160;
		}else if(actname=="540 POP SHOVE-IT"){
			lowerbound=1;
			upperbound=240;
		}else if(actname=="FS 540 POP SHOVE-IT"){
			lowerbound=1;
			upperbound=240;
		}else if(actname=="NOLLIE 540 POP SHOVE-IT"){
			lowerbound=1;
			upperbound=240;
		}else if(actname=="NOLLIE FS 540 POP SHOVE-IT"){
			lowerbound=1;
			upperbound=240;
		}else if(actname=="720 POP SHOVE-IT"){
			lowerbound=1;
			upperbound=320;
		}else if(actname=="FS 720 POP SHOVE-IT"){
			lowerbound=1;
			upperbound=320;
		}else if(actname=="NOLLIE 720 POP SHOVE-IT"){
			lowerbound=1;
			upperbound=320;
		}else if(actname=="NOLLIE FS 720 POP SHOVE-IT"){
			lowerbound=1;
			upperbound=320;
		}else if(actname=="KICKFLIP"){
			lowerbound=1;
			upperbound=100;
		}else if(actname=="LATE KICKFLIP"){
			lowerbound=1;
			upperbound=100;
		}else if(actname=="HEELFLIP"){
			lowerbound=1;
			upperbound=100;
		}else if(actname=="LATE HEELFLIP"){
			lowerbound=1;
			upperbound=100;
		}else if(actname=="DOUBLE KICKFLIP"||actname=="DOUBLE HEELFLIP"||actname=="TRIPLE KICKFLIP"||actname=="TRIPLE HEELFLIP"){
			lowerbound=1;
			upperbound=200;
		}else if(actname=="50 50 GRIND"){
			lowerbound=50;
			upperbound=200;
			// The cast binds before the multiply, so speed is truncated first: 3.7 units/s adds
			// 300, not 370.
			velocity=(int)skateboard.rigidbody.velocity.magnitude*100;
		}else if(actname=="NOSE GRIND"){
			lowerbound=100;
			upperbound=300;
			velocity=(int)skateboard.rigidbody.velocity.magnitude*100;
		}else if(actname=="5 0 GRIND"||actname=="BOARD SLIDE"||actname=="RAIL SLIDE"){
			lowerbound=50;
			upperbound=200;
			velocity=(int)skateboard.rigidbody.velocity.magnitude*100;
		}else if(actname=="TAIL SLIDE"||actname=="NOSE SLIDE"){
			lowerbound=150;
			upperbound=400;
			velocity=(int)skateboard.rigidbody.velocity.magnitude*100;
		}else if(actname=="VARIAL HEELFLIP"||actname=="360 VARIAL HEELFLIP"||actname=="HARD FLIP"||actname=="360 HARD FLIP"){
			lowerbound=50;
			upperbound=300;
			
		}else if(actname=="INWARD HEELFLIP"||actname=="360 INWARD HEELFLIP"||actname=="VARIAL KICKFLIP"){
			lowerbound=70;
			upperbound=300;
		}else if(actname=="NOLLIE VARIAL HEELFLIP"||actname=="NOLLIE 360 VARIAL HEELFLIP"||actname=="NOLLIE HARD FLIP"||actname=="NOLLIE 360 HARD FLIP"){
			lowerbound=50;
			upperbound=300;	
		}else if(actname=="NOLLIE INWARD HEELFLIP"||actname=="NOLLIE 360 INWARD HEELFLIP"||actname=="NOLLIE VARIAL KICKFLIP"){
			lowerbound=70;
			upperbound=300;
		}else if(actname=="NIGHTMARE FLIP"){
			lowerbound=50;
			upperbound=300;
		}else if(actname=="360 FLIP"||actname=="NOLLIE 360 FLIP"){
			lowerbound=50;
			upperbound=200;
		}else if(actname=="SMITH GRIND"){
			lowerbound=200;
			upperbound=500;
			velocity=(int)skateboard.rigidbody.velocity.magnitude*100;
		}else if(actname=="CROOKED GRIND"){
			lowerbound=120;
			upperbound=350;
			velocity=(int)skateboard.rigidbody.velocity.magnitude*100;
		}else if(actname=="IMPOSSIBLE"){//impossible
			lowerbound=1;
			upperbound=50;
		}
		
		// The integer Random.Range excludes its maximum. For KICKFLIP (1 to 100), bias is 0 to 48
		// and the midpoint is 50, so c falls between 2 and 98 before the low-score rule.
		int bias=Random.Range(0,(upperbound-lowerbound)/2);
		int c=(lowerbound+upperbound)/2+(int)(bias*Random.Range(-1.0f,1.0f))+velocity;
		
		// A result under 25 is replaced by a random integer from 1 to 24, and anything under 6
		// becomes 1. For OLLIE, with a midpoint of 25, about half of all rolls land here.
		if(c<25){ 
			c=(int)Random.Range(1.00001f,24.99999f);
			if(c<6 ){
				c=1;
			}
		}
		
		return c;
	}
}
