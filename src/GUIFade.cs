/*
 * Cross-fades two BaseGUI screens: ChangeScreen records them, and Update lowers the old screen's
 * opacity while raising the new one by elapsed time, so a full fade takes about one second. It
 * also halts the main menu source animation once its clip length has passed; Start needs
 * MainMenu.instance to exist.
 */
using UnityEngine;
using System.Collections;

public class GUIFade : MonoBehaviour {

	private static GUIFade _instance;
	public static GUIFade instance {
        get {
            if (_instance) return _instance;
            Debug.LogError("GUIFade");
            return null;
        }
    }
	
	private bool isFading = false;
	private AnimationState sourceAnimate;
	private BaseGUI fromScreen;
	private BaseGUI toScreen;
	
	void Start () {
		_instance = this;
		sourceAnimate = MainMenu.instance.sourceObj.animation["MainMenuSourceOut"];
    }
	void Update () {	
		if(isFading){
			//Fade
			fromScreen.opacity -= Time.deltaTime;
			if(fromScreen.opacity <= 0) fromScreen.opacity = 0;
			toScreen.opacity += Time.deltaTime;
			if(toScreen.opacity >= 1)
			{
				toScreen.opacity = 1;
				isFading = false;
            }
        }
    }

    public void ChangeScreen(BaseGUI fromScreenChange, BaseGUI toScreenChange)
    {
		StartCoroutine(WaitForAnimation());
        isFading = true;
        fromScreen = fromScreenChange;
        toScreen = toScreenChange;
    }
	
	private IEnumerator WaitForAnimation()
    {
        // Freezes the animation by setting speed 0 after one clip length; the back handlers set it
        // to 1 to play it again.
        yield return new WaitForSeconds(sourceAnimate.length);
        sourceAnimate.speed = 0;
    }
}
