using UnityEngine;

public class rotation : MonoBehaviour {
    public Quaternion rot;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Copies the current rotation every frame, so a value set on rot in the inspector is
        // overwritten.
        rot = transform.rotation;
    }
}
