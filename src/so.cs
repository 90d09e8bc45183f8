/*
 * Hides this object once time has run out or park 4, skate 4 or skate 8 is owned, checking on
 * start, on each enable and every frame.
 */
using UnityEngine;

public class so : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (Global.timeleft < 0 || Global.hasPark(4) || Global.hasSkate(4) || Global.hasSkate(8))
        { gameObject.active = false; }
	}

    void OnEnable()
    {
        if (Global.timeleft < 0 || Global.hasPark(4) || Global.hasSkate(4) || Global.hasSkate(8))
        { gameObject.active = false; }
    }

	// Update is called once per frame
	void Update () {
        if (Global.timeleft < 0 || Global.hasPark(4) || Global.hasSkate(4) || Global.hasSkate(8))
        { gameObject.active = false; }
	}
}
