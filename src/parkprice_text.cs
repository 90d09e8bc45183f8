using UnityEngine;

public class parkprice_text : MonoBehaviour {
    private int pno = -1;

	// Update is called once per frame
	void Update () {
        // Rewrites the text only when the park changes, starting from -1 so the first frame always
        // writes.
        if (UIGlobal.park_no != pno)
        {
            pno = UIGlobal.park_no;
            // Shown price is the stored value times 100, e.g. 5 displays as 500.
            guiText.text = (100 * Global.parkPrices[UIGlobal.park_no]).ToString();
        }
	}
}
