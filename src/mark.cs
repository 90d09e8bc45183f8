/*
 * Runs the collectible markers of a mission. The static init finds objects "mark1" to "markN",
 * with N taken from num for Global.sence_no, and hides them. createOne shows the marker at
 * mission_controller.mark_num. Touching that marker hides it and notifies the mission controller
 * once.
 */
using UnityEngine;

public class mark : MonoBehaviour
{
	private static string name_mark = "mark";
	
	/// <summary>
	/// Twenty slots; the largest count in num is 20.
	/// </summary>
	private static GameObject[] marks = new GameObject[20];
	public static bool _init = false;
	private static int[] num = new int[9]{0,10,10,10,20,20,20,12,14};
	
	/// <summary>
	/// Runs once per process through _init. Both Start and createOne call it, so whichever runs
	/// first finds the markers.
	/// </summary>
	private static void init(){
		if(_init)return;
		_init = true;
		for(int i = 0;i < num[Global.sence_no];++i){
			marks[i] = GameObject.Find(name_mark+((i+1).ToString()));
			marks[i].SetActiveRecursively(false);
		}
	}
	
	public static GameObject live;
	
	/// <summary>
	/// Resets mylock so the newly shown marker can be collected, and enables the scan object.
	/// </summary>
	public static void createOne(){
		init();
		live = marks[mission_controller.mark_num];
		live.SetActiveRecursively(true);
		live.renderer.enabled = true;
		live.collider.enabled = true;
		live.GetComponent<mark>().mylock = false;
		scan.instance.gameObject.active = true;
	}
	
	public bool mylock;
	private mission_controller script_mission_controller;
	private Transform _transform;
		
	void Start () {
		script_mission_controller = GameObject.Find("mission_controller").GetComponent<mission_controller>();
		_transform = transform;
		init();
	}
	
	void Update () {
		_transform.Rotate(Vector3.up*Time.deltaTime*100);
	}
	
	void OnTriggerEnter(Collider collider)
	{
		// mylock blocks repeat triggers until createOne resets it. This hides the shared live
		// marker, not this object specifically.
		if(mylock)return;
		mylock = true;
		live.renderer.enabled = false;
		live.collider.enabled = false;
		script_mission_controller.response_mark_eaten();
	}
}
