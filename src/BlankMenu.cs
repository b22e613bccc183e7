/*
 * Empty menu screen that registers itself as the singleton on Start, frees the cursor and starts
 * fully opaque.
 */
using UnityEngine;

public class BlankMenu : BaseGUI {

	private static BlankMenu _instance;
	public static BlankMenu instance {
        get {
            if (_instance) return _instance;
            Debug.LogError("BlankMenu does not exist.");
            return null;
        }
    }
	
	void Start () {
		_instance = this;
		Screen.lockCursor = false;
		opacity = 1;
    }
	void Update () {  
	}		
}
