/*
 * Deactivates this object and all its children on start and on each enable whenever
 * Global.hasPark(UIGlobal.park_no) is false.
 */
using UnityEngine;

public class parkclose : MonoBehaviour {

	// Use this for initialization
	void  Start ()
	{
        if (!(Global.hasPark(UIGlobal.park_no)))
        { gameObject.SetActiveRecursively(false); }
	}

    void OnEnable()
    {
        if (!(Global.hasPark(UIGlobal.park_no)))
        { gameObject.SetActiveRecursively(false); }
    }
}
