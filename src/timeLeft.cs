/*
 * Shows Global.timeleft, in seconds, as hh:mm:ss with zero-padded fields, rebuilding the text only
 * when the value changes.
 */
using UnityEngine;

public class timeLeft : MonoBehaviour {
    private int tl = -2;
    private string name_maohao = ":";
    private string name_zero = "0";
    private string name_blank = string.Empty;

	// Update is called once per frame
	void Update () {
        if (tl != Global.timeleft)
        {
            tl = Global.timeleft;
            // For example, 3725 gives h 1, m 2, s 5 and the text 01:02:05.
            int h = Global.timeleft / 3600;
            int m = Global.timeleft % 3600 / 60;
            int s = Global.timeleft % 60;
            string z1 = h < 10 ? name_zero : name_blank;
            string z2 = m < 10 ? name_zero : name_blank;
            string z3 = s < 10 ? name_zero : name_blank;
            guiText.text = z1 + h + name_maohao + z2 + m + name_maohao + z3 + s;
        }
	}
}
