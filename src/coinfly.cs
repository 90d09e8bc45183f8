/*
 * Animates a coin sprite toward the coinb icon: on enable it computes the total change in screen
 * inset toward a target half coinb's size, and each Update applies a fixed fraction of that change
 * plus a step along the world direction, turning itself off once above coinb.
 */
using UnityEngine;

public class coinfly : MonoBehaviour {
	public GameObject coinb;
	private float x, y, width, height;
	private float cx, cy, cwidth, cheight;
	private Vector3 dir;
	private Rect pixel;
	private Vector3 pos;
	private bool firstEnable = true;
	public static bool fly = true;
	void OnEnable () {
		// The first enable records the start inset and position; later enables restore them so
		// every flight starts from the same place.
		if(firstEnable){
			firstEnable = false;
			pixel = guiTexture.pixelInset;
			pos = transform.position;
		}
		else{
			guiTexture.pixelInset = pixel;
			transform.position = pos;
		}
		if(UIGlobal.page == UIGlobal.PAGE_ACHIEVEMENT){
			gameObject.layer = 14;
		}
		width = coinb.guiTexture.pixelInset.width*0.5f;
		height = coinb.guiTexture.pixelInset.height*0.5f;
		x = coinb.guiTexture.pixelInset.x + width/4f;
		y = coinb.guiTexture.pixelInset.y + height/4f;
		dir = coinb.transform.position - transform.position;
		cx = x - guiTexture.pixelInset.x;
		cy = y - guiTexture.pixelInset.y;
		cwidth = width - guiTexture.pixelInset.width;
		cheight = height - guiTexture.pixelInset.height;
	}	
	void Update () {
		if(!fly)return;
		float v = page_controller.fan_v * 0.4f;
		transform.Translate(dir*v);
		guiTexture.pixelInset = new Rect(guiTexture.pixelInset.x + cx*v, guiTexture.pixelInset.y + cy*v, guiTexture.pixelInset.width + cwidth*v, guiTexture.pixelInset.height + cheight*v);
		if(transform.position.y > coinb.transform.position.y){
			gameObject.active = false;
		}
	}
}
