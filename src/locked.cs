/*
 * Each frame, shows the texture while park 2 or 3 is selected but not owned.
 */
using UnityEngine;

public class locked : MonoBehaviour {
	void  Update (){
		guiTexture.enabled = (UIGlobal.park_no == 2 && !Global.hasPark(2)) ||
				(UIGlobal.park_no == 3 && !Global.hasPark(3));
	}
}
