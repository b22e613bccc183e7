/*
 * Draws the options screen with immediate-mode GUI, faded by the opacity it inherits. It has a
 * button that fades to the controls screen, sliders for volume, gamma and performance, and a back
 * button that fades to the main menu. Start seeds the volume slider from SoundManager.volume,
 * OnGUI lets the player move it, and Update writes it back every frame, so the sound system
 * follows the slider. Gamma and performance are kept only in this object.
 */
using UnityEngine;

public class OptionsMenu : BaseGUI
{
	private static OptionsMenu _instance;
	
	public GUIStyle controlsStyle;
	
	public GUIStyle backStyle;
	
	public GUIStyle areaStyle;
	
	public float volume;
	public GUIStyle volumeStyle;
	public GUILayoutOption volumeSliderOption;
	public GUIStyle volumeThumbStyle;
	public GUIStyle volumeSliderStyle;
	
	public GUIStyle gammaStyle;
	float gamma;
	public GUILayoutOption gammaSliderOption;
	public GUIStyle gammaThumbStyle;
	public GUIStyle gammaSliderStyle;
	
	public GUIStyle performanceStyle;
	float performance;
	public GUILayoutOption performanceSliderOption;
	public GUIStyle performanceThumbStyle;
	public GUIStyle performanceSliderStyle;
	
	AudioListener audioListener;
	
	Color guiColor;
	
	/// <summary>
	/// Fraction of screen height by which the layout area is pushed down; at 1080 pixels tall that
	/// is 54 pixels.
	/// </summary>
	float heightScale = 0.05f;
	
	/// <summary>
	/// Returns the object set in Start; before Start has run it logs an error and returns null, so
	/// the button handlers that pass it rely on the screen having started.
	/// </summary>
	public static OptionsMenu instance
	{	
		get
		{
			if (_instance)
			{
				return _instance;
			}
			else
			{
				Debug.LogError("OptionsMenu does not exist.");
				return null;
			}	
		}
	}
	
	void Start () 
	{
		_instance = this;
		guiColor = GUI.color;
		volume = SoundManager.volume;
	}
	
	void Update ()
	{
		SoundManager.volume = volume;
	}
	
	void OnGUI ()
	{
		// Below this alpha the screen counts as hidden and nothing is drawn, so no invisible
		// button can be clicked.
		if (opacity > 0.0001f)
		{	
			guiColor.a = opacity;
			GUI.color = guiColor;
			GUILayout.BeginArea( new Rect(0, (Screen.height * heightScale), Screen.width, Screen.height) );
				GUILayout.FlexibleSpace();
				GUILayout.FlexibleSpace();
				GUILayout.FlexibleSpace();
				GUILayout.BeginVertical();
					GUILayout.BeginHorizontal();
						GUILayout.FlexibleSpace();
						if(GUILayout.Button("", controlsStyle)) 
						{
							// Buttons act only once the fade-in is complete, so clicks during a
							// transition are ignored.
							if (opacity >= 0.999f)
							{
								GUIFade.instance.ChangeScreen(instance, ControlsMenu.instance);	
							}
						}
						GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					
					GUILayout.FlexibleSpace();
				
					GUILayout.BeginHorizontal();
						GUILayout.FlexibleSpace();
						if(GUILayout.Button("", volumeStyle)) 
						{
							if (opacity >= 0.999f)
							{
								Debug.Log("Volume Pressed");
							}
						}
						GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					GUILayout.BeginHorizontal();
						GUILayout.FlexibleSpace();
						// GUI.skin is shared, so each slider sets its own track and thumb styles
						// right before it is drawn.
						GUI.skin.horizontalSlider=volumeSliderStyle;    
       					GUI.skin.horizontalSliderThumb=volumeThumbStyle;
						// The slider range is 0 to 1, and the result reaches SoundManager.volume
						// on the next Update.
						volume = GUILayout.HorizontalSlider(volume,0,1);
						GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					
					GUILayout.FlexibleSpace();
				
					GUILayout.BeginHorizontal();
						GUILayout.FlexibleSpace();
						if(GUILayout.Button("", gammaStyle)) 
						{
							if (opacity >= 0.999f)
							{
								Debug.Log("Gamma Pressed");
							}
						}
						GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					
					GUILayout.BeginHorizontal();
						GUILayout.FlexibleSpace();
						GUI.skin.horizontalSlider=gammaSliderStyle;    
       					GUI.skin.horizontalSliderThumb=gammaThumbStyle;
						gamma = GUILayout.HorizontalSlider(gamma,0,1);
						GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					
					GUILayout.FlexibleSpace();
				
					GUILayout.BeginHorizontal();
						GUILayout.FlexibleSpace();
						if(GUILayout.Button("", performanceStyle)) 
						{
							if (opacity >= 0.999f)
							{
								Debug.Log("Performance Pressed");
							}
						}
						GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					
					GUILayout.BeginHorizontal();
						GUILayout.FlexibleSpace();
						GUI.skin.horizontalSlider=performanceSliderStyle;    
       					GUI.skin.horizontalSliderThumb=performanceThumbStyle;
						performance = GUILayout.HorizontalSlider(performance,0,1);
						GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					
					GUILayout.FlexibleSpace();
				
					GUILayout.BeginHorizontal();
						GUILayout.FlexibleSpace();
						if(GUILayout.Button("", backStyle)) 
						{
							if (opacity >= 0.999f)
							{
								GUIFade.instance.ChangeScreen(instance, MainMenu.instance);
								MainMenu.instance.sourceObj.animation["MainMenuSourceOut"].speed = 1;
							}
						}
						GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					
					GUILayout.FlexibleSpace();
				
				GUILayout.EndVertical();
					GUILayout.FlexibleSpace();
				GUILayout.FlexibleSpace();
				GUILayout.FlexibleSpace();
			GUILayout.EndArea();
		}
	}
}
