/*
 * Runs an opening sequence. This object's Take 001 animation plays at 1.2 speed, then donghua2
 * moves to the origin and plays, then donghua2 idles and this object deactivates.
 */
using UnityEngine;

public class touchplay : MonoBehaviour {
    private GameObject donghua2;
    private GameObject myCam;
    private bool kaichang = true;
    static bool reload = false;

	// Use this for initialization
	void Start () {
        animation["Take 001"].speed = 1.2f;
        donghua2 = GameObject.Find("donghua2");
        myCam = GameObject.Find("Camera");
        // The static reload flag is set by the first Start, so later instances skip the intro by
        // placing the camera at the stored view and stopping this animation.
        if (reload)
        {
            myCam.transform.parent = null;
            myCam.transform.position = UIGlobal.campos[1];
            myCam.transform.rotation = UIGlobal.camrot[1];
            animation.Stop();
            transform.position = -10 * Vector3.up;
            donghua2.transform.position = Vector3.zero;
        }
        reload = true;
	}
	
	// Update is called once per frame
	void Update () {
        if (!animation.isPlaying && !donghua2.animation.isPlaying)
        {
            if (kaichang)
            {
                myCam.transform.parent = null;
                transform.position = -10 * Vector3.up;
                donghua2.transform.position = Vector3.zero;
                donghua2.animation.Play();
                kaichang = false;
            }
            else
            {
                donghua2.animation.Play("idle0");
                gameObject.SetActiveRecursively(false);
            }
        }
        // Switches to the home page once this animation has stopped while no page is shown.
        if (!animation.isPlaying && UIGlobal.page == UIGlobal.PAGE_NONE)
        {
            UIGlobal.setPage(UIGlobal.PAGE_HOME);
        }
	}
}
