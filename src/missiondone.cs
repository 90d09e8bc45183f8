/*
 * Shows this texture when the current park's passed missions reach its threshold, rechecking only
 * when the park changes.
 */
using UnityEngine;

public class missiondone : MonoBehaviour {
	private int 						pno = -1;
	
	void Update () 
	{
		if (pno != UIGlobal.park_no)
		{
			pno = UIGlobal.park_no;
			// Park 1 needs 15 passes; every other park needs 20.
			if (pno == 1)
				guiTexture.enabled = (Global.missions_passed[pno] >= 15 ? true : false);
			else
				guiTexture.enabled = (Global.missions_passed[pno] >= 20 ? true : false);
		}
	}
}
