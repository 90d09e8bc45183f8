/*
 * A continue button driven by mouse or touch. A press on the text arms it, and a release on the
 * text resumes playback and switches the UI to the course page.
 */
using UnityEngine;

public class course_continue : MonoBehaviour {
	private playback playback_script;
	void Start () {
		playback_script=GameObject.Find ("playback").GetComponent<playback>();
	}

	private bool ready;
	void Update () {
		if(Input.GetMouseButtonDown(0)&&guiText.HitTest(Input.mousePosition)||Input.touchCount>0&&Input.GetTouch(0).phase==TouchPhase.Began)
		{
			// A touch that begins anywhere reaches this line, so the hit is checked again and a
			// press off the text disarms the button. A mouse press was already hit-tested in the
			// condition above.
			if(Input.touchCount==0||guiText.HitTest(Input.GetTouch(0).position))
				ready=true;
			else
				ready=false;
		}else if(ready&&Input.GetMouseButtonUp(0)&&guiText.HitTest(Input.mousePosition)||Input.touchCount>0&&ready&&Input.GetTouch(0).phase==TouchPhase.Ended&&guiText.HitTest(Input.GetTouch(0).position))
		{
				playback_script.goon();
				UIcontroller.setPage(UIcontroller.PAGE_COURSE);
		}
	}
}
