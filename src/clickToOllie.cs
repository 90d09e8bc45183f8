/*
 * Handles two touch gestures for the ollie and kickflip lessons. During OLLIE, a press on the
 * texture resumes playback, shows courses[4] and deactivates the object. During KICKFLIP, a drag
 * of more than 10 pixels to the left spins the board about its forward axis, resumes playback and
 * deactivates the object.
 */
using UnityEngine;

public class clickToOllie : MonoBehaviour {
	private Vector2 begin_pos;
	void Update () {
		if(Input.touchCount>0){
			if(Input.GetTouch(0).phase==TouchPhase.Began&&guiTexture.HitTest(Input.GetTouch(0).position)){
				if(CourseManager.step==CourseManager.STEP_OLLIE){
					playback.instance.goon();
					CourseManager.instance.course_text.guiText.text=CourseManager.courses[4];
					gameObject.SetActiveRecursively(false);
				}
				// Only presses that hit the texture update begin_pos, so a drag started elsewhere
				// is measured from the last press that hit.
				begin_pos=Input.GetTouch(0).position;
			}else if(Input.GetTouch(0).phase==TouchPhase.Moved||Input.GetTouch(0).phase==TouchPhase.Stationary){
				if(CourseManager.step==CourseManager.STEP_KICKFLIP){
					if(Input.GetTouch(0).position.x-begin_pos.x<-10){
						playback.instance.goon();
						if(myCamera.follow_behind){
							skate_driver.instance.rigidbody.angularVelocity=skate_driver.instance.transform.forward*10;
						}else{
							skate_driver.instance.rigidbody.angularVelocity=-skate_driver.instance.transform.forward*10;
						}
						gameObject.active=false;
					}
				}
			}
		}
	}
}
