/*
 * Turns the arrow each frame to match this object's world rotation and draws a background texture
 * in a screen box placed by fractions of the screen size.
 */
using UnityEngine;

public class Compass : MonoBehaviour
{
	public Texture2D background;
	public Transform arrow;
	public Vector2 offsetPct = new Vector2(0.01f, 0.99f);
	public Vector2 sizePct = new Vector2(0.1f, 0.1f);

	void Start()
	{
		if (!GetComponent<PlayerController>())
		{
			Debug.LogError(name + " must be on the player. [Required]");
			enabled = false;
			return;
		}

		if (!background || !arrow)
		{
			Debug.LogError(name + " is missing a parameter. [Required]");
			enabled = false;
			return;
		}
	}

	void Update()
	{
		arrow.localRotation = transform.rotation;
	}

	void OnGUI()
	{
		// The box's top is offset minus size, so the defaults put its left edge at 1% of width and
		// its bottom at 99% of height.
		GUILayout.BeginArea(new Rect(Screen.width * offsetPct.x, Screen.height * (offsetPct.y - sizePct.y), Screen.width * sizePct.x, Screen.height * sizePct.y));
		GUILayout.Label(background);
		GUILayout.EndArea();
	}
}
