/*
 * Points an indicator toward the live mark. It measures the mark's bearing from the camera in the
 * ground plane and hides the arrow when the mark lies within 66.5° of forward. Otherwise it slides
 * the arrow along the right, left or bottom edge, with pixel offsets scaled by
 * GlobalDefine.screenScale. With no active live mark it turns itself off. It also drives a hint
 * text in scene 1.
 */
using UnityEngine;

public class scan : MonoBehaviour {
	private Transform cam_transform;
	public static scan instance;
	public GameObject scantext;
	// Use this for initialization
	void Start () {
		cam_transform = Camera.main.transform;
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		if (mark.live != null && mark.live.active) {

			Vector3 A = mark.live.transform.position - cam_transform.position;
			
			Vector3 O = cam_transform.forward;
			
			Vector2 SA = new Vector2 (A.x, A.z);
			
			Vector2 SO = new Vector2 (O.x, O.z);
			
			// RH is SO turned a quarter turn clockwise, so a positive dot product puts the mark on
			// the camera's right. The angle then runs 0 to 360 clockwise from forward.
			Vector2 RH = new Vector2 (O.z, -O.x);
			
			float angle = 0;
			
			if (Vector2.Dot(SA,RH) > 0) {
				angle = Vector2.Angle(SA, SO);
			}
			else {
				angle = 360-Vector2.Angle(SA,SO);
			}

			
			float dx = 0,dy=0;
			
			// Example: at 90°, 230 / tan is near 0, giving (460, 290) on the right edge middle; at
			// 180°, tan is 0, giving (230, 0) on the bottom middle.
			if (angle < 66.5f || angle > 293.5f) {
				guiTexture.enabled = false;
			}
			else if (angle < 141.58f) {
				guiTexture.enabled = true;
				dx = 460;
				dy = 290 + 230/Mathf.Tan(angle*Mathf.PI/180);
			}
			else if (angle > 218.42f) {
				guiTexture.enabled = true;
				dx = 0;
				dy = 290 - 230/Mathf.Tan(angle*Mathf.PI/180);
			}
			else {
				guiTexture.enabled = true;
				dx = 230 - 290*Mathf.Tan(angle*Mathf.PI/180);
				dy = 0 ;
			}
			
			Rect oldpixelInset = base.guiTexture.pixelInset;
			base.guiTexture.pixelInset = new Rect(dx*GlobalDefine.screenScale.x, dy*GlobalDefine.screenScale.y, oldpixelInset.width, oldpixelInset.height);
		}
		else
		{
			if (scantext != null)
			{
				scantext.active = false;
			}
			// With no active mark, the indicator and its hint turn off and stay off, since Update
			// no longer runs on an inactive object.
			gameObject.active = false;
		}
		
		if (scantext != null && gameObject.active)
		{
			// Writes the mark count, arrow visibility and scene number to info.instance's text
			// every frame.
			info.instance.guiText.text = "\n    "+mission_controller.mark_num+"\n"+guiTexture.enabled+"\n"+Global.sence_no;
			// The hint shows only in scene 1, while mark_num is 0 and the arrow is visible.
			if (mission_controller.mark_num == 0 && guiTexture.enabled && Global.sence_no==1)
			{
				scantext.active = true;
			}
			else
			{
				scantext.active = false;
			}
		}

	}
}
