/*
 * Shows a full-screen GUI button whose look comes from one of collectableTextures, and fades it in
 * and out. Activate, or a player entering the trigger when useAsTrigger is set, starts the
 * fade-in. Deactivate, or a player leaving, starts the fade-out. Update advances the fade with
 * real time, so the time scale does not slow it, and sets the button style. OnGUI draws while
 * displayOn is set or a fade is still running. Pressing Escape while the overlay is shown calls
 * exitOut on the sibling Collectable, hides the overlay with a fade-out and moves the shared
 * collectedInt to the next texture.
 */
using UnityEngine;

public class OnScreenTextOverlay : MonoBehaviour
{
	public enum eAlignmentOptions { Center, Top, Left, Right, Bottom }
	
	/// <summary>
	/// Static, so every overlay shares one texture index; it wraps to 0 once it passes the last
	/// index of collectableTextures.
	/// </summary>
	public static int collectedInt = 0;
	
	private Vector2 origin;
	public string text = "This is some awesome placeholder text for some sort of awesome collectable or something. Yeah.";
	public Vector2 size = new Vector2(200f,200f);
	
	public bool useScreenWidth;
	public bool useScreenHeight;
	
	public float fadeInTime = 1f;
	public float fadeOutTime = 1f;
	
	private float lastHeight;
	private float lastWidth;
	
	public eAlignmentOptions alignment;
	
	public bool useAsTrigger;
	
	private bool displayOn;
	
	/// <summary>
	/// A value of -1 here and in maxFadeTime means no fade is running; the fade branch in Update
	/// only runs while fadeTimer is positive.
	/// </summary>
	private float fadeTimer = -1f;
	private float maxFadeTime = -1f;
	private float lastTime;
	private bool fadingIn = true;
	
	/// <summary>
	/// Starts fully transparent, so nothing shows until a fade has begun.
	/// </summary>
	private Color guiColor = new Color(1f,1f,1f,0f);
	
	private Collectable collectible;
	
	public GUIStyle mainStyle;
	public Texture2D[] collectableTextures;
	// Use this for initialization
	void Start ()
	{
		collectible = GetComponent<Collectable>();
		
		if(useScreenWidth)
			size.x = Screen.width;
		
		if(useScreenHeight)
			size.y = Screen.height;
		
		// Places the box by alignment. For Center on a 1920x1080 screen with a 200x200 size the
		// origin is (860, 440); Right puts it flush with the right edge at x = 1720.
		switch(alignment)
		{
		case eAlignmentOptions.Center:
			origin.x = Screen.width * 0.5f - size.x * 0.5f;
			origin.y = Screen.height * 0.5f - size.y * 0.5f;
			break;
			
		case eAlignmentOptions.Top:
			origin.x = Screen.width * 0.5f - size.x * 0.5f;
			origin.y = 0f;
			break;
		case eAlignmentOptions.Left:
			origin.x = 0f;
			origin.y = Screen.height * 0.5f - size.y * 0.5f;
			break;
		case eAlignmentOptions.Right:
			origin.x = Screen.width - size.x;
			origin.y = Screen.height * 0.5f - size.y * 0.5f;
			break;
		case eAlignmentOptions.Bottom:
			origin.x = Screen.width * 0.5f - size.x * 0.5f;
			origin.y = Screen.height - size.y;
			break;
		}
		
		lastHeight = Screen.height;
		lastWidth = Screen.width;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(fadeTimer > 0)
		{			
			fadeTimer -= Time.realtimeSinceStartup - lastTime;
			
			// Fading in with fadeInTime 1, 0.25 s after Activate the timer is 0.75 and alpha is
			// 0.25; fading out reverses this. On the frame the timer crosses zero, alpha can land
			// just past 1 or below 0.
			float alpha = fadingIn ? 1-(fadeTimer/maxFadeTime) : fadeTimer/maxFadeTime;
			
			guiColor = new Color(1f,1f,1f,alpha);
			
			// displayOn only clears at the end of a fade-out; a finished fade-in leaves it set.
			if(fadeTimer <= 0 && !fadingIn)
			{
				displayOn = false;
			}
			
			lastTime = Time.realtimeSinceStartup; 
		}
		
		if(displayOn && Input.GetKeyDown(KeyCode.Escape))
		{
			collectible.exitOut();
			
			collectedInt++;
			fadingIn = false;
			maxFadeTime = fadeOutTime;
			fadeTimer = maxFadeTime;
			lastTime = Time.realtimeSinceStartup;
			// displayOn was true here, so this always hides it; OnGUI keeps drawing while the
			// fade-out timer runs.
			displayOn = !displayOn;
		}
		// With three textures the index goes 0, 1, 2 and resets to 0 on reaching 3. With an empty
		// array the reset fires every frame and no texture is indexed.
		if (collectedInt > collectableTextures.Length - 1) {
			collectedInt = 0;
		} else if (displayOn) {
			// The button size is the texture size divided by 1.5, so a 300x150 texture gives a
			// 200x100 button.
			mainStyle.fixedWidth = collectableTextures [collectedInt].width / 1.5f;
			mainStyle.fixedHeight = collectableTextures [collectedInt].height / 1.5f;
			mainStyle.normal.background = collectableTextures [collectedInt];
		}
	}
	
	public void Activate()
	{
		displayOn = true;
		fadingIn = true;
		maxFadeTime = fadeInTime;
		// With fadeInTime 0 the timer never goes positive, so guiColor keeps whatever alpha it
		// last had.
		fadeTimer = maxFadeTime;
		lastTime = Time.realtimeSinceStartup;
	}
	
	public void Deactivate()
	{
		fadingIn = false;
		maxFadeTime = fadeOutTime;
		fadeTimer = maxFadeTime;
		lastTime = Time.realtimeSinceStartup;
	}
	
	public void Toggle()
	{
		// Flips visibility without touching the fade timer or the colour.
		displayOn = !displayOn;
	}
	
	void OnGUI()
	{
		if(displayOn || fadeTimer > 0)
		{
			// Recomputes origin with the same alignment rules as Start when the screen size
			// differs from the size stored there.
			if((Screen.height != lastHeight || Screen.width != lastWidth)) 
			{
				switch(alignment)
				{
				case eAlignmentOptions.Center:
					origin.x = Screen.width * 0.5f - size.x * 0.5f;
					origin.y = Screen.height * 0.5f - size.y * 0.5f;
					break;
					
				case eAlignmentOptions.Top:
					origin.x = Screen.width * 0.5f - size.x * 0.5f;
					origin.y = 0f;
					break;
				case eAlignmentOptions.Left:
					origin.x = 0f;
					origin.y = Screen.height * 0.5f - size.y * 0.5f;
					break;
				case eAlignmentOptions.Right:
					origin.x = Screen.width - size.x;
					origin.y = Screen.height * 0.5f - size.y * 0.5f;
					break;
				case eAlignmentOptions.Bottom:
					origin.x = Screen.width * 0.5f - size.x * 0.5f;
					origin.y = Screen.height - size.y;
					break;
				}
			}
			
			GUI.color = guiColor;

			// The button sits between flexible spaces on both sides and above and below, which
			// centres it horizontally; its size comes from the fixed width and height in
			// mainStyle.
			GUILayout.BeginArea(new Rect(0f, 0f, Screen.width, Screen.height));
			GUILayout.FlexibleSpace();
			GUILayout.FlexibleSpace();
			GUILayout.FlexibleSpace();
			GUILayout.FlexibleSpace();
			GUILayout.FlexibleSpace();
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			if (GUILayout.Button(string.Empty, mainStyle)) {

			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
	}
	
	void OnTriggerEnter (Collider other)
	{
		if(useAsTrigger)
		{
			// Only objects carrying a PlayerController start or stop the overlay.
			if(other.GetComponent<PlayerController>())
			{
				Activate();
			}
		}
	}
	
	void OnTriggerExit (Collider other)
	{
		if(useAsTrigger)
		{
			if(other.GetComponent<PlayerController>())
			{
				Deactivate();
			}
		}
	}
}
