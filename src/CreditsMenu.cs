/*
 * Credits screen that cycles through credit images every five seconds or on each interact press,
 * sizing each page, with a back button that cross-fades to the main menu. Clicking the image or
 * pressing select only plays the click sound, while GUIFade drives opacity.
 */
using UnityEngine;

public class CreditsMenu : BaseGUI {

	private static CreditsMenu _instance;
	public static CreditsMenu instance {
        get {
            if (_instance) return _instance;
            Debug.LogError("CreditsMenu does not exist.");
            return null;
        }
    }
	
	public Texture2D[] textureCreditsArray;
	public int textureCreditsIndex = 0;
	public GUIStyle creditsStyle;
	public GUIStyle backStyle;
	private Color guiColor;
	
	/// <summary>
	/// Seconds until the next automatic page; reset to 5 on every page change, so a manual advance
	/// restarts the countdown.
	/// </summary>
	private float timer = 5f;
	
	
	void Start () {
		_instance = this;
		Debug.Log("CREDITS");
		guiColor = GUI.color;
    }
	void Update () {
		
		timer -= Time.deltaTime;
		if(timer <= 0 || PlayerInput.GetInteractDown())
		{
			// Wraps after the last image: with 4 images, index 3 goes to 0.
			textureCreditsIndex = (textureCreditsIndex + 1 < textureCreditsArray.Length) ? textureCreditsIndex + 1 : 0;
			timer = 5f;
        }
		
		creditsStyle.normal.background = textureCreditsArray[textureCreditsIndex];
		// Size per page: index 0 at full texture size, index 3 at width/1.5 + 50 by height/1.7,
		// e.g. 900x850 gives 650x500; other pages at half size.
		if(textureCreditsIndex == 0)
		{
			creditsStyle.fixedWidth = textureCreditsArray[textureCreditsIndex].width;
			creditsStyle.fixedHeight = textureCreditsArray[textureCreditsIndex].height;
		}
		else if (textureCreditsIndex == 3) {
			creditsStyle.fixedWidth = (textureCreditsArray[textureCreditsIndex].width/1.5f) +50;
			creditsStyle.fixedHeight = (textureCreditsArray[textureCreditsIndex].height/1.7f);
		}
		else {
			creditsStyle.fixedWidth = textureCreditsArray[textureCreditsIndex].width/2f;
			creditsStyle.fixedHeight = textureCreditsArray[textureCreditsIndex].height/2f;
        }

        // Keyboard and controller buttons act only once fully faded in.
        if (opacity >= 0.999f) {
            if (Input.GetButtonDown("ControllerMenuSelect")) {
                HandleClick();
            }
            else if (Input.GetButtonDown("ControllerMenuBack")) {
                HandleBack();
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
									// Unlike the back button, this one does not wait for full
									// opacity.
									if(GUILayout.Button(string.Empty, creditsStyle))
									{
										//Pulse
										HandleClick();
									}
									GUILayout.FlexibleSpace();
							GUILayout.EndHorizontal();
			GUILayout.EndArea ();
				
			//BACK
			GUILayout.BeginArea(new Rect( Screen.width - backStyle.normal.background.width, Screen.height - backStyle.normal.background.height, backStyle.normal.background.width, backStyle.normal.background.height));
					GUILayout.BeginHorizontal();
							GUILayout.FlexibleSpace();
							if(GUILayout.Button(string.Empty, backStyle)   && opacity >= 0.999f)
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
		
	private void HandleClick()
	{
		Pulse();
        MainMenu.instance.audioArray[1].pitch = MainMenu.instance.tingPitch;
        MainMenu.instance.audioArray[1].Play();
	}
	
	/// <summary>
	/// Same return to the main menu as the controls screen, restarting the source animation at
	/// speed 1.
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
