/*
 * Runs the loading scene. It closes an open feature view, resets the run's score fields, frees
 * unused assets and starts loading Global.load_name asynchronously. Meanwhile Update counts the
 * static time down.
 */
using UnityEngine;
using System.Collections;

public class loading : MonoBehaviour {

	public static float time = 5;
	private static bool flag = true;

	void Start(){
	if (page_controller.feature){
			page_controller.feature = !page_controller.feature;
			if(GameController.currentActivity != null){
				GameController.currentActivity.Call ("internalHideFeatureView");
			}
		}
		Global.current_mark_count=0;
		Global.current_score=0;
		Global.multiple=1;
		mark._init=false;
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		StartCoroutine(myloading());
	}
	
	void Update()
	{
		time = time - Time.deltaTime;
	}
	AsyncOperation async = null;
	
	IEnumerator myloading()
	{
		async=Application.LoadLevelAsync(Global.load_name);
		yield return async;
	}
	
	void OnDestroy(){
		// Only the first load into home, while time remains, blocks the thread for the rest of
		// time. This keeps that screen up for at least the starting 5 s, and flag then stays false
		// for the rest of the process.
		if (flag && time > 0 && Global.load_name == "home"){
			flag = false;
			System.Threading.Thread.Sleep((int)(time * 1000));
		}
		flag = false;
	}
}
