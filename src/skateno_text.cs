/*
 * Shows a board counter, caching the last number and total so the text is rebuilt only on change.
 */
using UnityEngine;

public class skateno_text : MonoBehaviour {
    public static int no = 1;
    private int sno = -1;
    private int count = -1;
	
	// Update is called once per frame
	void Update () {
        // With all boards shown or all 19 owned, the counter follows UIGlobal.skate_no, so
        // skate_no 4 shows 5/19; otherwise it shows static no over the owned count.
        if (page_controller.allBoard || Global.getSkateCount() == 19)
        {
            if (UIGlobal.skate_no + 1 != sno || count != 19)
            {
                sno = UIGlobal.skate_no + 1;
                count = 19;
                guiText.text = (UIGlobal.skate_no + 1) + "/19";
            }
        }
        else
        {
            if (no != sno || Global.getSkateCount() != count)
            {
                sno = no;
                count = Global.getSkateCount();
                guiText.text = no + "/" + Global.getSkateCount();
            }
        }
	}
}
