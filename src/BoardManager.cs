using UnityEngine;

/// <summary>
/// Spawns the chosen board in a park (the tutorial spawns its own in CourseManager) at this
/// object's place, before any script looks up "skateboard" in Start.
/// </summary>
public class BoardManager : MonoBehaviour {
	public static GameObject skate;
	public static int boardtype;
	public Object normal_skate;

	void Awake(){
		if(CourseGlobal.course)return;
		skate=(GameObject)Instantiate(normal_skate,transform.position,transform.rotation);
		skate.name="skateboard";
		skate.renderer.material.mainTexture=Resources.Load("skate"+UIGlobal.skate_no) as Texture;
		// The board's class, as UIGlobal.nextSkate counts them: 0-6 indoor, 7-11 fish, 12-14
		// special, the rest mountain.
		if(UIGlobal.skate_no<=6){
			boardtype=UIGlobal.SKATE_CLASS_INDOOR;
		}else if(UIGlobal.skate_no<=11){
			boardtype=UIGlobal.SKATE_CLASS_TIDDLER;
		}else if(UIGlobal.skate_no<=14){
			boardtype=UIGlobal.SKATE_CLASS_SPECIAL;
		}else{
			boardtype=UIGlobal.SKATE_CLASS_MONTAIN;
		}
		UIGlobal.skate_class=boardtype;
	}
}
