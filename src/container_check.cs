/*
 * Sets a static flag while a collider touches this trigger and clears it when a collider leaves.
 */
using UnityEngine;

public class container_check : MonoBehaviour {

	public static bool on = false;

	void OnTriggerEnter(Collider collider) {
		on = true;
    }
	void OnTriggerStay(Collider collider) {
		on = true;
	}
	void OnTriggerExit(Collider collider) {
		on = false;
	}
}
