/*
 * Nudges this object up on short screens: 0.09 below 400 pixels of height, 0.07 below 500.
 */
using UnityEngine;

public class adjust : MonoBehaviour {
	void Start () {
		if(Screen.height<400)
			transform.Translate(Vector3.up*0.09f);
		else if(Screen.height<500)
			transform.Translate(Vector3.up*0.07f);
	}

}
