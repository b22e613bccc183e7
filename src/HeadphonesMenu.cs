/*
 * Headphones notice screen that, once it has any opacity, waits 1.5 seconds before drawing a
 * centered clickable image, hidden while Movie.isCinematic is true. Clicking it at full opacity
 * only calls Pulse.
 */
using UnityEngine;
using System.Collections;

public class HeadphonesMenu : BaseGUI {

	private static HeadphonesMenu _instance;
	public static HeadphonesMenu instance {
        get {
            if (_instance) return _instance;
            Debug.LogError("HeadphonesMenu does not exist.");
            return null;
        }
    }
	
	public GUIStyle headphonesStyle;
	private Color guiColor;
	public string selectedLevel;
	public bool runLevelSelect = false;
	
	void Start () {
		_instance = this;
		Screen.lockCursor = false;
        guiColor = GUI.color;
    }
	void Update () {
	}
	
	void OnGUI() {
		if (opacity > 0.0001f) {
			// Starts the delay coroutine from OnGUI whenever the screen has some opacity;
			// runLevelSelect turns true after 1.5 seconds and stays true.
			StartCoroutine(GoToSelectedLevel());
			if(runLevelSelect && !Movie.isCinematic){
				guiColor.a = opacity;
				GUI.color = guiColor;
				
				GUILayout.BeginArea(new Rect(0,0,Screen.width,Screen.height));
						GUILayout.FlexibleSpace();
						GUILayout.BeginVertical();
								GUILayout.FlexibleSpace();
								GUILayout.BeginHorizontal();
									GUILayout.FlexibleSpace();
									if(GUILayout.Button(string.Empty, headphonesStyle)   && opacity >= 0.999f)
									{
										// Only Pulse runs here; nothing else in this class reacts
										// to the click.
										Pulse();
									}
									GUILayout.FlexibleSpace();
								GUILayout.EndHorizontal();
								GUILayout.FlexibleSpace();
						GUILayout.EndVertical();
						GUILayout.FlexibleSpace();
				GUILayout.EndArea ();
			}
		}
	}
	
	public IEnumerator GoToSelectedLevel()
    {
        yield return new WaitForSeconds(1.5f);
        runLevelSelect = true;
    }
}
