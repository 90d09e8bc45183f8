/*
 * Resizes an attached GUITexture's pixel inset from the 480 by 800 layout to the real screen when
 * the object wakes, and gives the texture's centre as its transform position plus a
 * screen-fraction offset.
 */
using UnityEngine;

public class GUITextureScaler : MonoBehaviour {
	
	void Awake() {
		GlobalDefine.init ();
		
		if(guiTexture) {
			// On a 960 by 1600 screen the scale is (2,2), so an inset of (10,20,100,50) becomes
			// (20,40,200,100).
			float fOffsetX = guiTexture.pixelInset.x * GlobalDefine.screenScale.x;
			float fOffsetY = guiTexture.pixelInset.y * GlobalDefine.screenScale.y;
			float fPixelInsetWidth = guiTexture.pixelInset.width * GlobalDefine.screenScale.x;
			float fPixelInsetHeight = guiTexture.pixelInset.height * GlobalDefine.screenScale.y;
			guiTexture.pixelInset = new Rect(fOffsetX, fOffsetY,fPixelInsetWidth,fPixelInsetHeight);
		}
	}
	
	public Vector3 getCenterPos() {
		float centerOffsetX = (guiTexture.pixelInset.width * 0.5f + guiTexture.pixelInset.x) / Screen.width;
		float centerOffsetY = (guiTexture.pixelInset.height * 0.5f + guiTexture.pixelInset.y) / Screen.height;

		return transform.position + new Vector3(centerOffsetX, centerOffsetY, 0.0f);
	}
	
	void scaleImg(Vector2 scale) {
		Rect lTempRect = guiTexture.pixelInset;
		guiTexture.pixelInset = new Rect(lTempRect.x * scale.x, lTempRect.y * scale.y, lTempRect.width * scale.x, lTempRect.height * scale.y);
	}
	
}
