/*
 * Controls screen: a clickable picture cycling through control layout images, toggles for
 * inverting the X and Y axes, and a back button. Update moves a highlight among InvertX, InvertY
 * and Back from ControllerMenuInputNav pulses, and OnGUI draws the highlighted styles; input acts
 * only once opacity is essentially 1, so a screen still fading cannot be used.
 */
using UnityEngine;

public class ControlsMenu : BaseGUI {

	private static ControlsMenu _instance;
	public static bool isMouseKeyboard = true;
	public GUIStyle controlsStyle;
	public GUIStyle backStyle;
	public GUIStyle ctrl_backStyle;
	private Color guiColor;
	public Texture2D[] textureControlsArray;
	/// <summary>
	/// Index into textureControlsArray; HandleClick advances it and wraps to 0 past the end.
	/// </summary>
	private int textureControlsIndex = 0;
	
	private enum ButtonOptions{
		None,
		InvertX,
		InvertY,
		Back
	}
	/// <summary>
	/// None means no highlight, used while the mouse is active; the controller cycles only through
	/// InvertX to Back.
	/// </summary>
	private ButtonOptions controllerSelected = ButtonOptions.None;
	
	public GUIStyle invertX;
	public GUIStyle invertXCheck;
	public GUIStyle ctrl_invertX;
	public GUIStyle ctrl_invertXCheck;
	
	public GUIStyle invertY;
	public GUIStyle invertYCheck;
	public GUIStyle ctrl_invertY;
	public GUIStyle ctrl_invertYCheck;
		
	public static ControlsMenu instance {
        get {
            if (_instance) return _instance;
            Debug.LogError("ControlsMenu does not exist.");
            return null;
        }
    }
	
	void Start(){
		_instance = this;
		guiColor = GUI.color;
	}
		
	void Update(){
		
		// Index 1 is shown at 1000x512 and marks the controller layout, index 0 at 825x512 marks
		// mouse and keyboard; any other index keeps the previous size and flag.
		controlsStyle.normal.background = textureControlsArray[textureControlsIndex];
		if (textureControlsIndex == 1) {
			controlsStyle.fixedWidth = 1000;
			controlsStyle.fixedHeight = 512;
			isMouseKeyboard = false;
		}
        else if (textureControlsIndex == 0) {
            controlsStyle.fixedWidth = 825;
            controlsStyle.fixedHeight = 512;
            isMouseKeyboard = true;
        }

        if (opacity >= 0.999f)
		{
			// Select goes through this path only while the mouse is active; the controller's
			// select is handled below so it acts on the highlighted option instead.
			if(Input.GetButtonDown("ControllerMenuSelect") && !ControllerMenuInputNav.usingController)
			{
				HandleClick();
			}else if(Input.GetButtonDown("ControllerMenuBack"))
			{
				HandleBack();
			}
			
			if (opacity >= 0.999f)
			{
				if(ControllerMenuInputNav.usingController)
				{
					if (ControllerMenuInputNav.controllerDown)
					{
						controllerSelected--;
					}else if(ControllerMenuInputNav.controllerUp)
					{
						controllerSelected++;
                    }
					// Wraps around: moving up from Back gives InvertX, and moving down from
					// InvertX, or from None on first use, gives Back.
					if (controllerSelected > ButtonOptions.Back)
					{
						controllerSelected = ButtonOptions.InvertX;
					}else if(controllerSelected < ButtonOptions.InvertX){
						controllerSelected = ButtonOptions.Back;
                    }
					
					if(Input.GetButtonDown("ControllerMenuSelect"))
					{
						switch(controllerSelected)
						{
						case ButtonOptions.InvertX:
							MainMenu.invertX = !MainMenu.invertX;
							break;
						case ButtonOptions.InvertY:
							MainMenu.invertY = !MainMenu.invertY;
							break;
						case ButtonOptions.Back:
							HandleBack();
							break;
						}
					}
                }else {
					// Mouse use clears the highlight, so the next controller input starts from
					// None.
					controllerSelected = ButtonOptions.None;
                }				
            }
		}
	}
		
	void OnGUI() {
		//Opacity
		if (opacity > 0.0001f) {
			guiColor.a = opacity;	
			GUI.color = guiColor;
			
			//MAIN
			GUILayout.BeginArea(new Rect(0,0,Screen.width,Screen.height));
					GUILayout.FlexibleSpace();
					GUILayout.BeginVertical();
							GUILayout.BeginHorizontal();
									GUILayout.FlexibleSpace();
									if(GUILayout.Button(string.Empty, controlsStyle) && opacity >= 0.999f)
									{
										//Pulse
										HandleClick();
									}
									GUILayout.FlexibleSpace();
							GUILayout.EndHorizontal();
			GUILayout.EndArea ();
				
			//CheckBOXES
			GUILayout.BeginArea(new Rect(0, Screen.height - backStyle.normal.background.height + 10, Screen.width, backStyle.normal.background.height));
				GUILayout.BeginHorizontal();
						GUILayout.FlexibleSpace();
						//**********************Invert X**********
						GUIStyle style = (ControllerMenuInputNav.usingController && controllerSelected == ButtonOptions.InvertX) ? ctrl_invertX : invertX;
					GUIStyle styleCheck = (ControllerMenuInputNav.usingController && controllerSelected == ButtonOptions.InvertX) ? ctrl_invertXCheck : invertXCheck;
						if(GUILayout.Button(string.Empty, MainMenu.invertX ? styleCheck : style) && opacity >= 0.999f)
						{
							MainMenu.invertX = !MainMenu.invertX;
						}
						GUILayout.FlexibleSpace();
						
						//**********************Invert Y**********
						style = (ControllerMenuInputNav.usingController && controllerSelected == ButtonOptions.InvertY) ? ctrl_invertY : invertY;
						styleCheck = (ControllerMenuInputNav.usingController && controllerSelected == ButtonOptions.InvertY) ? ctrl_invertYCheck : invertYCheck;
						if(GUILayout.Button(string.Empty, MainMenu.invertY ? styleCheck : style) && opacity >= 0.999f)
						{
							MainMenu.invertY = !MainMenu.invertY;
						}
						GUILayout.FlexibleSpace();
						
						//**********************BACK**************
						style = (ControllerMenuInputNav.usingController && controllerSelected == ButtonOptions.Back) ? ctrl_backStyle : backStyle;
						if(GUILayout.Button(string.Empty, style)  && opacity >= 0.999f)
						{
							//Pulse
							HandleBack();
						}
						GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.EndVertical();
				GUILayout.FlexibleSpace();
				
			GUILayout.EndArea();
		}
	}
		
	/// <summary>
	/// Plays the click sound on the main menu's second audio source and advances to the next layout
	/// image, wrapping to the first.
	/// </summary>
	private void HandleClick()
	{
		Pulse();
        MainMenu.instance.audioArray[1].pitch = MainMenu.instance.tingPitch;
        MainMenu.instance.audioArray[1].Play();
		
		textureControlsIndex++;
		if (textureControlsIndex >= textureControlsArray.Length)
			textureControlsIndex = 0;
		
	}
	/// <summary>
	/// Starts a cross-fade from this screen to the main menu and sets the main menu source
	/// animation speed to 1 so it plays again; GUIFade freezes it after one clip length.
	/// </summary>
	private void HandleBack()
	{		
		Pulse();
        MainMenu.instance.audioArray[1].pitch = MainMenu.instance.tingPitch;
        MainMenu.instance.audioArray[1].Play();
		
		GUIFade.instance.ChangeScreen(instance, MainMenu.instance);
		MainMenu.instance.sourceObj.animation["MainMenuSourceOut"].speed = 1;
	}
}
