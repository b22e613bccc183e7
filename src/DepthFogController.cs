/*
 * Blends fog density and color smoothly between preset states over a given time. AnimateFogChange
 * records the current values as the start and a preset as the target, and Update interpolates
 * between them each frame. Readers poll fogDensity, fogColor and updateRequired through the static
 * instance, which Start assigns.
 */
using UnityEngine;

public class DepthFogController : MonoBehaviour {
	public static DepthFogController instance
	{
		get
		{
			// Before Start has run, or with no controller in the scene, this logs an error and
			// returns null.
			if (!_instance)
			{
				Debug.LogError("DepthFogController does not exist. Recreate Controller from premade objects menu.");
				return null;
			}
			else
			{
				return _instance;
			}
		}
	}
		//things used to alter the fog at runtime attach to controller
		//pull private fog vars from them
	public bool updateRequired
	{
		get { return _updateRequired; }
	}
	
	public float fogDensity
	{
		get { return _fogDensity; }
	}
	
	public Color fogColor
	{
		get { return _fogColor; }
	}
	
		//can have different effects
		//need to add new effects t0 enum
		//add in public location for new color and density
		//add to eFogOptions and switch statement
	public enum eFogOptions
	{
		Default,
		BossChasePlayer,
		BossChaseMoko,
		Damaged,
		Death
	}
	
	//private fog vars
		//these vars will be used by the main camera to alter the fog during
		//game runtime.
	private static DepthFogController _instance;
	/// <summary>
	/// Starting true lets readers pick up the initial values.
	/// </summary>
	private bool _updateRequired = true;
	private float _fogDensity = 0.5f;
	private Color _fogColor = new Color(0.5f, 0.5f, 0.5f);
	
		//fog values when not taking action
	public float default_Density = 0.5f;
	public Color default_Color = new Color(0.5f, 0.5f, 0.5f);
	
		//fog values when the monster is chasing the player
	public float bossChasePlayer_Density = 0.5f;
	public Color bossChasePlayer_Color = new Color(0.5f, 0.5f, 0.5f);

		//fog values when the monster is chasing a moko
	public float bossChaseMoko_Density = 0.5f;
	public Color bossChaseMoko_Color = new Color(0.5f, 0.5f, 0.5f);

		//fog values when the player takes a hit
	public float damaged_Density = 0.5f;
	public Color damaged_Color = new Color(0.5f, 0.5f, 0.5f);

	
	//private vars for fog changes
	private float fromDensity;
	private float toDensity;
	private float animTimer = 1.0f;
	/// <summary>
	/// Because the timer starts above the end time, no transition runs until AnimateFogChange is
	/// called.
	/// </summary>
	private float endAnimTime = -1.0f;
	
	private Color fromColor = new Color (0.0f,0.0f,0.0f);
	private Color toColor = new Color (0.0f,0.0f,0.0f);
	
	private int animEndBuffer;
		
		//assign default fog values
	void Start()
	{
		
		//assign instance of the DepthFog
		_instance = this;
		// The current fog starts at the default preset.
		_fogDensity = default_Density;
		_fogColor = default_Color;
	}
	
	//handles making the change between camera colors a smooth transition
	void Update ()
	{

		if (animTimer <= endAnimTime)
		{
			animTimer += Time.deltaTime;
			// Mathf.Lerp clamps the fraction, so the last frame, when the timer has passed the end
			// time, gives exactly the target. For example, a 2-second change at 1 second gives the
			// halfway density.
			_fogDensity = Mathf.Lerp(fromDensity, toDensity, animTimer / endAnimTime);
			_fogColor = Color.Lerp(fromColor, toColor, animTimer / endAnimTime);
			_updateRequired = true;

		}	
		//update must continue for a litte after the animation has ended
		//that way the fog is sure to update its values
		else if (animEndBuffer > 10 && _updateRequired)
		{
			_updateRequired = false;
			animEndBuffer = 0;
		}
		else if (_updateRequired)
		{
			animEndBuffer++;
		}
	}



	/// <summary>
	/// Animates the fog change from the current fog color to the new fog color
	/// </summary>
	/// <param name='totalAnimTime'>
	/// Total anim time.
	/// </param>
	/// <param name='newFogType'>
	/// New fog type.
	/// </param>

	public void AnimateFogChange(float totalAnimTime, eFogOptions newFogType)
	{
	
		animTimer = 0.0f;
		endAnimTime = totalAnimTime;

		// Starting from the live values means a change issued mid-transition continues from the
		// fog's current state without jumping.
		fromDensity = _fogDensity; 
		fromColor = _fogColor;
		

		
			//assigns whole new fog for the given fog type
		switch (newFogType)
		{
		case eFogOptions.Default:
			toDensity = default_Density;
			toColor = default_Color;
			break;
		case eFogOptions.BossChasePlayer:
			toDensity = bossChasePlayer_Density;
			toColor = bossChasePlayer_Color;
			break;
		case eFogOptions.BossChaseMoko:
			toDensity = bossChaseMoko_Density;
			toColor = bossChaseMoko_Color;
			break;
		case eFogOptions.Damaged:
			toDensity = damaged_Density;
			toColor = damaged_Color;
			break;
		default:
			break;
		}
	}
}
