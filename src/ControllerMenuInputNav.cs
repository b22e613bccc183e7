/*
 * Turns analog menu axes into one-shot up/down pulses, repeated every controllerSelectDelay
 * seconds while held, and tracks whether controller or mouse is in use; other menus read the
 * static properties each frame.
 */
using UnityEngine;

public class ControllerMenuInputNav : MonoBehaviour {

	private static ControllerMenuInputNav _instance;
	public static ControllerMenuInputNav instance {
        get {
            if(_instance) return _instance;
            Debug.LogError("CONTROLLER MENU INPUT NAV DOES NOT EXIST");
            return null;
        }
    }
	public static bool usingController {
        get{return _instance._usingController;}
    }
	public static bool controllerDown
	{
		get { return _instance._controllerDown;}
	}
	public static bool controllerUp
    {
		get { return _instance._controllerUp;}
    }
	private bool _usingController = false;
	private bool _controllerDown = false;
	private bool _controllerUp = false;
	public bool isInGame = false;
	public bool ignoreX = false;
	public bool ignoreY = false;
	public float controllerSelectDelay = 0.5f;
	private float controllerSelectTimer = -1;
	// Use this for initialization
	void Awake () {
		_instance = this;;
	}
	
	// Update is called once per frame
	void Update () {
		if(isInGame) return;
		_controllerDown = false;
		_controllerUp = false;
		if((Input.GetAxis("MouseMenuX") != 0 || Input.GetAxis("MouseMenuY") != 0))
		{
			_usingController = false;
			controllerSelectTimer = -1;
			Screen.lockCursor = false;
		}
		float y = ignoreY ? 0 : Input.GetAxis("ControllerMenuY");
		// The vertical axis wins past the 0.25 dead zone; otherwise the horizontal axis stands in,
		// so left/right also navigate.
		y = (Mathf.Abs(y) > 0.25f) ? y : (ignoreX ? 0 : Input.GetAxis("ControllerMenuX"));
		if(Mathf.Abs(y) <= 0.25f){
			controllerSelectTimer = -1;
		}
		
		// Pulses fire only when the timer has run out: holding -0.8 with delay 0.5 fires
		// controllerDown now, then again about 0.5 s later; releasing resets the timer so the next
		// push fires at once.
		if(controllerSelectTimer <= 0 )
		{
			if(Mathf.Abs(y) > 0.25f)
			{
				_usingController = true;
				controllerSelectTimer = controllerSelectDelay;
				Screen.lockCursor = true;
            }
			_controllerDown = y < -0.25f;
			_controllerUp = y > 0.25f;
		}else{
			controllerSelectTimer -= Time.deltaTime;
		}
		
	}
}
