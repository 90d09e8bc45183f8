/*
 * Puts the object at the inspector-set pos on start and every enable.
 */
using UnityEngine;

public class rePos : MonoBehaviour {

    public Vector3 pos;
	// Use this for initialization
	void Start () {
        transform.position = pos;
	}

    void OnEnable()
    {
        transform.position = pos;
    }
}
