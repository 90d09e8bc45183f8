/*
 * Pulses its GUITexture: every 0.5 seconds the inset alternately grows by 10 pixels on each side
 * and shrinks back. Unless notInCourse is set, it pulses only during the course's ollie step,
 * first centred on the skateboard's screen position.
 */
using UnityEngine;

public class flash : MonoBehaviour {
	public bool notInCourse;
	private bool flag = true;
	void OnEnable () {
		if(!notInCourse){
			if(!CourseGlobal.course)return;
			if(CourseManager.step != CourseManager.STEP_OLLIE)return;
			Vector3 v = Camera.main.WorldToScreenPoint(BoardManager.skate.transform.position);
			Rect r = guiTexture.pixelInset;
			guiTexture.pixelInset = new Rect(v.x - r.width/2f, v.y - r.height/2f, r.width, r.height);
		}
		InvokeRepeating("change", 0f, 0.5f);
	}
	// Invokes outlive a disable, so the pulse stops here and OnEnable starts it again.
	void OnDisable () {
		CancelInvoke("change");
	}
	private void change(){
		if(flag){
			Rect r = guiTexture.pixelInset;
			guiTexture.pixelInset = new Rect(r.x - 10f, r.y - 10f, r.width + 20f, r.height + 20f);
		}
		else{
			Rect md = guiTexture.pixelInset;
			guiTexture.pixelInset = new Rect(md.x + 10f, md.y + 10f, md.width - 20f, md.height - 20f);
			
		}
		// flag survives disabling, so a pulse stopped while grown resumes by shrinking.
		flag = !flag;
	}
}
