/*
 * Shows page_controller.prices[UIGlobal.skate_no] times 100, rewriting the text only when skate_no
 * changes.
 */
using UnityEngine;

public class skateprice_text : MonoBehaviour {

    private int sno = -1;

	// Update is called once per frame
	void Update () {
        if (UIGlobal.skate_no != sno)
        {
            sno = UIGlobal.skate_no;
            guiText.text = (100 * page_controller.prices[UIGlobal.skate_no]).ToString();
        }
	}
}
