/*
 * Runs the tutorial as a step machine driven by the static step field. Awake spawns the skateboard
 * and publishes instance only when CourseGlobal.course is set; otherwise it deactivates its whole
 * object tree. Update checks progress in the moving, turning and kickflip-demo steps. Each call to
 * MoveDone advances one step, swapping the instruction text and the hint objects. Other scripts
 * (clickToContinue, clickToOllie, coursemark, show) read step and call MoveDone through instance,
 * so they depend on Awake having set it.
 */
using UnityEngine;

public class CourseManager : MonoBehaviour {
	/// <summary>
	/// The numeric values do not follow the lesson order; MoveDone walks MOVING, TURN, EAT, JUMP1,
	/// OLLIE, JUMP2, KICKFLIP_SHOW, KICKFLIP, POP, END.
	/// </summary>
	public static int step=0;
	public const int STEP_MOVING=1;
	public const int STEP_TURN=2;
	public const int STEP_JUMP1=3;
	public const int STEP_OLLIE=4;
	public const int STEP_JUMP2=5;
	public const int STEP_KICKFLIP_SHOW=9;
	public const int STEP_KICKFLIP=6;
	public const int STEP_POP=7;
	public const int STEP_END=8;
	public const int STEP_EAT=10;

	/// <summary>
	/// Entries are picked by index, not by step value: EAT shows entry 10, and entry 2 is shown
	/// again after JUMP2 by clickToContinue.
	/// </summary>
	public static string[] courses=new string[]{"Swipe your finger along\nthe ground to move.","Touch the board in the\ncenter,then drag left or\nright to steer.","Flick down on the tail to\nmake the board flip up.","Then touch forward on the\nboard to ollie.","Then touch forward on the\nboard to ollie.","Now you know how to do\nan ollie,next to learn\nkickflip and heelflip.","To kickflip, first make the\nboard flip up, then flick\nleft from the center of the\nboard.","Now you know how to\nkickflip, next to learn pop\nshove-it.","To pop shove-it,flick left\non the tail of the board.","Well done!\nClick                 to meet more\nchallenges.","Sometimes a shining coin\nappear. Now find one and\nmove your board to it."};

	public Vector3 positon;
	public Object normal_skate;
	public mission_controller mc;
	public GameObject course_text;
	private Rigidbody skate_rigidbody;
	/// <summary>
	/// Progress of the current lesson: a 0 to 100 amount while moving, displayed by
	/// completion_value; in the pop lesson, show adds 1 per counted trick.
	/// </summary>
	public static float comp_value=0;
	/// <summary>
	/// Assigned only on the active path of Awake; when the course is off, Awake returns before this
	/// is set.
	/// </summary>
	public static CourseManager instance;
	public GameObject clickToContinue;
	public GameObject clickToStart,clickToStart2;
	public GUIText completion;
	public GameObject allCompletion;
	public GameObject clickToOllie;

	public GameObject move_arrow,move_hand,turn_arrow,turn_hand;
	public GameObject jump_arrow,jump_hand,kick_arrow,kick_hand;
	public GameObject pop_arrow,pop_hand;
	public GameObject coursemark;
	
	void Awake () {
		if(!CourseGlobal.course){
			gameObject.SetActiveRecursively(false);
			return;
		}
		Quaternion rot=Quaternion.LookRotation(-Vector3.right,Vector3.up);
		// The board faces -x and its GameObject is published through BoardManager.skate, which
		// clickToContinue turns during EAT.
		BoardManager.skate=(GameObject)Instantiate(normal_skate,positon,rot);
		BoardManager.skate.name="skateboard";
		BoardManager.skate.renderer.material.mainTexture=Resources.Load("skate0") as Texture;
		BoardManager.boardtype=UIGlobal.SKATE_CLASS_INDOOR;
		
		skate_rigidbody=BoardManager.skate.rigidbody;
		instance=this;
	}
	
	void Start(){
		// Start runs only if Awake left the object active, so a disabled course never resets step
		// here.
		step=CourseManager.STEP_MOVING;
		comp_value=0;
		allCompletion.SetActiveRecursively(true);
		course_text.guiText.text=courses[0];
		move_arrow.active=move_hand.active=true;
		clickToOllie.SetActiveRecursively(false);
	}
	
	void Update () {
		switch(step){
		case STEP_MOVING:
			// Progress grows only while both collision_check flags hold, at speed times frame time
			// times 15: at 4 units/s and 0.02 s frames that is 1.2 per frame, so about 83 frames
			// reach 100.
			if(collision_check.w1&&collision_check.w2){
				comp_value+=skate_rigidbody.velocity.magnitude*Time.deltaTime*15;
			}
			if(comp_value>=100){
				MoveDone();
			}
			break;
		case STEP_TURN:
			if(comp_value>=100){
				MoveDone();
			}
			break;
		case STEP_KICKFLIP_SHOW:
			// The kickflip demo waits for a drag of more than 10 pixels to the left from where the
			// touch began, then resumes playback, spins the board and advances.
			if(Input.touchCount>0){
				if(Input.GetTouch(0).phase==TouchPhase.Began){
					begin_pos=Input.GetTouch(0).position;
				}
				else if(Input.GetTouch(0).phase==TouchPhase.Moved||Input.GetTouch(0).phase==TouchPhase.Stationary){
					if(Input.GetTouch(0).position.x-begin_pos.x<-10){
						playback.instance.goon();
						// The spin is applied only to a non-kinematic body, and its sign flips
						// with myCamera.follow_behind.
						if(!skate_driver.instance.rigidbody.isKinematic)
						{
							if(myCamera.follow_behind){
								skate_driver.instance.rigidbody.angularVelocity=skate_driver.instance.transform.forward*10;
							}else{
								skate_driver.instance.rigidbody.angularVelocity=-skate_driver.instance.transform.forward*10;
							}
						};
						MoveDone();
					}
				}
			}
			break;
		};
	}
	/// <summary>
	/// Each case moves to the next step. Most cases pause playback and show clickToContinue, whose
	/// release resumes play and reveals that step's hints. OLLIE, KICKFLIP and POP are reached from
	/// other scripts or from Update here. END has no case, so calls after the course ends do
	/// nothing.
	/// </summary>
	public void MoveDone(){
		switch(step){
		case STEP_MOVING:
			step=CourseManager.STEP_TURN;
			course_text.guiText.text=courses[1];
			comp_value=0;
			
			move_hand.active=move_arrow.active=false;
			playback.instance.pause(true);
			clickToContinue.active=true;
			break;
		case STEP_TURN:
			step=CourseManager.STEP_EAT;
			course_text.guiText.text=courses[10];
			// The progress display is hidden once turning is done; completion_value also disables
			// itself past this step.
			allCompletion.SetActiveRecursively(false);
			
			turn_arrow.active=turn_hand.active=false;
			playback.instance.pause(true);
			// The coin marker's trigger calls MoveDone again while step is EAT.
			coursemark.SetActiveRecursively(true);
			clickToContinue.active=true;
			break;
		case STEP_EAT:
			step=CourseManager.STEP_JUMP1;
			course_text.guiText.text=courses[2];
			comp_value=0;
			playback.instance.pause(true);
			clickToContinue.active=true;
			break;
		case STEP_JUMP1:
			step=STEP_OLLIE;
			course_text.guiText.text=courses[3];
			
			jump_arrow.active=jump_hand.active=false;
			playback.instance.pause(true);
			// Instead of clickToContinue, the ollie prompt is shown; pressing it resumes play and
			// shows courses[4].
			clickToOllie.SetActiveRecursively(true);
			break;
		case STEP_OLLIE:
			step=STEP_JUMP2;
			course_text.guiText.text=courses[5];
			comp_value=0;
			playback.instance.pause(true);
			clickToContinue.active=true;
			break;
		case STEP_JUMP2:
			step=STEP_KICKFLIP_SHOW;
			course_text.guiText.text=courses[6];
			
			jump_arrow.active=jump_hand.active=false;
			// No continue prompt appears here: playback stays paused until Update sees the
			// leftward drag in KICKFLIP_SHOW and calls goon.
			kick_arrow.active=kick_hand.active=true;
			playback.instance.pause(true);
			break;
		case STEP_KICKFLIP_SHOW:
			// Update has already resumed playback and spun the board, so this case only switches
			// step and hides the kick hints, leaving courses[6] on screen.
			step=STEP_KICKFLIP;
			comp_value=1;
			kick_arrow.active=kick_hand.active=false;
			break;
		case STEP_KICKFLIP:
			step=STEP_POP;
			course_text.guiText.text=courses[7];
			comp_value=0;
			playback.instance.pause(true);
			clickToContinue.active=true;
			break;
		case STEP_POP:
			step=CourseManager.STEP_END;
			// Entering END shows both start prompts; releasing clickToContinue in END ends the
			// course and loads a park.
			course_text.guiText.text=courses[9];
			pop_arrow.active=pop_hand.active=false;
			playback.instance.pause(true);
			clickToStart.active=true;
			clickToStart2.active=true;
			break;
		}
	}

	/// <summary>
	/// Screen position where the latest touch began, compared against the current touch in
	/// KICKFLIP_SHOW.
	/// </summary>
	private Vector2 begin_pos;
}
