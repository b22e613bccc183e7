/*
 * Shows the quit screen as one centred full-screen button. When pressed, it pulses, plays the main
 * menu's second audio source at its ting pitch and fades back to the main menu. Start also unlocks
 * the cursor.
 */
using UnityEngine;
using System.Collections;

public class QuitScreen : BaseGUI
{
	private static QuitScreen _instance;
	
	public GUIStyle pellaTraStyle;
	
	Color guiColor;
	
	public static QuitScreen instance
	{	
		get
		{
			if (_instance)
			{
				return _instance;
			}
			else
			{
				Debug.LogError("QuitScreen does not exist.");
				return null;
			}	
		}
	}
	
	void Start () 
	{
		_instance = this;
		Screen.lockCursor = false;
		guiColor = GUI.color;
	}
	
	void Update ()
	{
	
	}
	
	void OnGUI ()
	{
		if (opacity > 0.0001f)
		{	
			guiColor.a = opacity;
			GUI.color = guiColor;
			GUILayout.BeginArea( new Rect(0, 0, Screen.width, Screen.height) );
				
				GUILayout.FlexibleSpace();
				
				GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
						// Unlike the options buttons, this one has no full-opacity check, so it
						// responds whenever the screen is drawn.
						if(GUILayout.Button("", pellaTraStyle)) 
						{
							StopAllCoroutines();
							Pulse();
							MainMenu.instance.audioArray[1].pitch = MainMenu.instance.tingPitch;
							MainMenu.instance.audioArray[1].Play();
														
							GUIFade.instance.ChangeScreen(instance, MainMenu.instance);
							MainMenu.instance.sourceObj.animation["MainMenuSourceOut"].speed = 1;
						}
						GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				
				GUILayout.FlexibleSpace();
				
			GUILayout.EndArea();
		}
	}
	
	/// <summary>
	/// Waits five seconds, then quits the application.
	/// </summary>
	IEnumerator WaitFor()
	{
		yield return new WaitForSeconds(5);
		Application.Quit();
	}
}
