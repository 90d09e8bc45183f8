/*
 * Each frame, activates only the parknames entry for UIGlobal.park_no, mapping numbers 1 to 8 onto
 * indices 0 to 7.
 */
using UnityEngine;

public class parkname : MonoBehaviour {

	public GameObject[] parknames;
	
	// Update is called once per frame
	void Update () {
        for (int i = 1; i <= 8; i++)
        {
            if (i == UIGlobal.park_no)
            {
                parknames[i - 1].active = true;
            }
            else
            {
                parknames[i - 1].active = false;
            }
        }
	}
}
