using UnityEngine;

public class teach : MonoBehaviour {

    public int no;
	// Use this for initialization
	void Start () {
        // Only the step matching teach_no stays active, checked again on every re-enable.
        if (no != UIGlobal.teach_no)
        {
            gameObject.SetActiveRecursively(false);
        }
	}

    void OnEnable()
    {
        if (no != UIGlobal.teach_no)
        {
            gameObject.SetActiveRecursively(false);
        }
    }

	// Update is called once per frame
	void Update () {
	
	}
}
