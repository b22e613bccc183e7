/*
 * Shows an on-screen frame rate, averaged over each interval and drawn at the bottom center.
 */
using UnityEngine;

public class FPS : MonoBehaviour {
	public float timeBetweenUpdates = 1.0f;
	public float distFromScreenBot = 20.0f;
	
	private int displayFps;
	private float fps;
	private float timer;
	private int frameCount;
	// Use this for initialization
	void Start () {
		timer = timeBetweenUpdates;
	}
	
	// Update is called once per frame
	void Update () {
		// While the game is paused (time scale 0) no time passes, so the frame is not counted.
		if(Time.deltaTime <= 0)
			return;
		timer -= Time.deltaTime;
		fps += 1.0f / Time.deltaTime;
		frameCount++;
		if(timer <= 0)
		{
			// The shown value is the mean of the per-frame rates: 60 frames of 1/60 s sum to 3600,
			// and dividing by 60 gives 60.
			displayFps = (int)(fps / frameCount);
			fps = 0;
			frameCount = 0;
			timer = timeBetweenUpdates;
		}
	}
	
	void OnGUI()
	{
		// The area starts distFromScreenBot pixels above the bottom of the screen.
		GUILayout.BeginArea(new Rect(0, Screen.height - distFromScreenBot, Screen.width, Screen.height));
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Label(new GUIContent("FPS: " + displayFps));
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}
}
