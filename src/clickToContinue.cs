/*
 * A one-shot continue prompt. A touch that begins and then ends while the object is active resumes
 * playback, reveals the hints for the current CourseManager.step, then deactivates the object.
 * During EAT it also turns the board toward the coin marker each frame. At END it clears the
 * course flag, saves it, grants a title and loads a park scene.
 */
using UnityEngine;

public class clickToContinue : MonoBehaviour {
	private bool ready;
	void Update () {
		if(CourseManager.step==CourseManager.STEP_EAT){
			// Each frame the rotation moves a fan_v fraction of the way toward facing the marker,
			// so the board eases round instead of snapping.
			BoardManager.skate.transform.rotation=Quaternion.Slerp(BoardManager.skate.transform.rotation,Quaternion.LookRotation(CourseManager.instance.coursemark.transform.position-BoardManager.skate.transform.position,Vector3.up),UIcontroller.fan_v);
		}
		
		// A release counts only after a press that began while this object was active; a touch
		// already held when the prompt appears is ignored.
		if(Input.touchCount>0&&Input.GetTouch(0).phase==TouchPhase.Began){
			ready=true;
		}else if(Input.touchCount>0&&ready)
		{
			if(Input.GetTouch(0).phase==TouchPhase.Ended){
				playback.instance.goon();
				if(CourseManager.step==CourseManager.STEP_TURN){
					
					CourseManager.instance.turn_arrow.active=true;
					CourseManager.instance.turn_hand.active=true;
				}else if(CourseManager.step==CourseManager.STEP_JUMP1){
					
					CourseManager.instance.course_text.guiText.text=CourseManager.courses[2];
					CourseManager.instance.jump_arrow.active=true;
					CourseManager.instance.jump_hand.active=true;
				}else if(CourseManager.step==CourseManager.STEP_POP){
					
					CourseManager.instance.course_text.guiText.text=CourseManager.courses[8];
					CourseManager.instance.pop_arrow.active=true;
					CourseManager.instance.pop_hand.active=true;
				}else if(CourseManager.step==CourseManager.STEP_END){
					
					CourseGlobal.course=false;
					PlayerPrefs.SetInt("course",0);
					PlayerPrefs.Save();
					
					Global.addTitile(19);
					
					GameController.currentActivity.Call("flurryLogEvent",new object[] {"finishCourse"});
					
					UIcontroller.resetPage();
					// Parks 1 and 2 load swapped scenes: park_no 1 loads "unity02" and 2 loads
					// "unity01". Higher numbers append directly, so park_no 3 loads "unity03".
					if(UIGlobal.park_no<=2)
						Global.LoadLevel("unity0"+(3-UIGlobal.park_no));
					else
						Global.LoadLevel("unity0"+(UIGlobal.park_no));
				}else if(CourseManager.step==CourseManager.STEP_JUMP2){
					
					CourseManager.instance.course_text.guiText.text=CourseManager.courses[2];
					CourseManager.instance.jump_arrow.active=true;
					CourseManager.instance.jump_hand.active=true;
				}
				// Deactivating after one release makes each prompt a single use; ready is cleared so
				// the next prompt waits for a press of its own.
				ready=false;
				gameObject.active=false;
			}
		}
	}
}
