using UnityEngine;

/// <summary>
/// Exposes the last started instance; the server-time callback writes its text here, so it must
/// have started by then.
/// </summary>
public class info : MonoBehaviour {
	public static info instance;
	// Use this for initialization
	void Start () {
		instance = this;
	}
}
