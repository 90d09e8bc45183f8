/*
 * Shows CourseManager.comp_value truncated to an integer, rewriting the text only when that
 * integer changes, and disables itself after the turning step.
 */
using UnityEngine;

public class completion_value : MonoBehaviour {
	void Update () {
		if(comp!=(int)CourseManager.comp_value){
			comp=(int)CourseManager.comp_value;
			guiText.text=comp.ToString();
		}
		if(CourseManager.step!=0&&CourseManager.step!=CourseManager.STEP_MOVING&&CourseManager.step!=CourseManager.STEP_TURN){
			gameObject.active=false;
		}
	}

	/// <summary>
	/// The -1 start differs from any reachable value, so the first Update writes the text even when
	/// progress is 0.
	/// </summary>
	private int comp=-1;
}
