/*
 * Base for the fading menu screens: stores an opacity that a fader changes, and offers Pulse,
 * which spawns a copy of the trigger object where a ray from the mouse position hits a collider.
 */
using UnityEngine;

public class BaseGUI : MonoBehaviour {

	private float _opacity;
	
	public Camera cameraMain;
    public bool show;
    public OPSTrigger trigger;
	public bool DEBUG = false;
    bool init = true;

    void Start()
    {
        initBaseGUI();
        cameraMain = Camera.main;
		cameraMain.fieldOfView = 50;
    }

    void Update()
    {
        if (DEBUG)
            Debug.Log(name + ":    " + show + "    " + opacity);
    }

    void initBaseGUI()
    {
        if (init)
        {
            init = false;
        }
    }

	protected void Pulse() {
        if (trigger)
        {
            RaycastHit hit;
            Ray ray = cameraMain.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit))
            {
                trigger.SpawnCopy(hit.point);
            }
        }
	}
	
	public float opacity {
		get {return _opacity;}
		// Clamps to 0..1, e.g. 1.3 becomes 1, so fade steps never overshoot either end.
		set {_opacity = Mathf.Clamp01(value);}
	}
}
