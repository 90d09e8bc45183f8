/*
 * Shows the text while park no is selected and not owned.
 */
using UnityEngine;

public class locktext : MonoBehaviour {

	public int no; 
	/// <summary>
	/// Starting at -1 forces a check on the first frame.
	/// </summary>
	private int pno = -1;

	void Update(){
		if (UIGlobal.park_no != pno) {
			pno = UIGlobal.park_no;
			if(no == pno && !Global.hasPark(no))
			{
				guiText.enabled = true;
			}
			else {
				guiText.enabled = false;
			}
		}
	}
}
