/*
 * Models one sound emitter whose range and alpha play out in a timed cycle. StartAnimation sets
 * activeTimer to duration, and Update counts it down through ramp-in (FunctionIn), an idle hold at
 * peak (FunctionIdle) and ramp-out (FunctionOut). When the timer falls below zero the cycle loops,
 * destroys the source or stays inactive. A persistent source holds at idle until StopAnimation,
 * and ReverseAnimation counts the timer up instead. Each frame the source also registers with
 * WorldGrid and OPSController, relinks itself after moving, and clamps alpha by camera distance.
 * It raises updatedThisFrame when range, alpha, position or vibration change, and readers take
 * those values through GetRangeMin, GetRangeMax and GetMaxAlpha.
 */
using UnityEngine;
using System.Collections.Generic;

public class OPSSource : MonoBehaviour 
{
	public bool DEBUG;
	
	/// <summary>
	/// A growing range starts at this floor and ramps add it on top, so the range never reaches
	/// exactly zero.
	/// </summary>
	public const float SAFE_MIN_RANGE = 0.001f;
	/// <summary>
	/// Tolerance for float comparisons, both for change detection and for the duration check.
	/// </summary>
	private const float MIN_FLOAT_DIFF = 0.001f;
	
	private Vector3 lastPosition;
	private float lastSoundMin, lastSoundMax, lastAlphaMax;
	
	public List<Point> sectors;
	
	private Transform mainCam;
	
	public enum eFunctionInEnum
	{
		GrowIn,
		FadeIn
	}
	
	public enum eFunctionOutEnum
	{
		GrowOut,
		FadeOut
	}
	
	public eFunctionInEnum functionInType;
	public eFunctionOutEnum functionOutType;
	
	public float duration				=	5.0f;
	private float _pulseTime			=	-1;
	private float _pulseDist			=	-1;
	private float _maxPulseTime			=	-1;
	
	public float pulseDist { get { return _pulseDist; } }
	
	public bool useCustomAnimation		=	false;
	
	public float	rampInTime			= 	1;
	public float	rampOutTime			= 	1;
	private float	activeTimer;
	
	private bool 	_isPulsing;
	
	public bool isPulsing 				{ get { return _isPulsing; } }
	
	public bool isEnabled				= 	true;
	public bool alertsBoss;
	public bool useThreatOverride;
	public float flatThreatOverride;
	
	public bool isPersistent;
	/// <summary>
	/// A per-cycle copy of isPersistent; StopAnimation and ReverseAnimation clear it to end a hold
	/// without changing the setting.
	/// </summary>
	private bool isCurrentlyPersistent;
	private bool reverse;
	
	public bool destroyOnEnd;
	public bool destroyParentOnEnd;
	public bool isLooping;

	public float soundVibration			= 	0;
	
	private float lastVibration;
    private bool addedToController;
	
	public float peakSoundRangeMin		=	4;
	public float peakSoundRangeMax		=	4;	
	
	private bool _isActive				= 	false;
	public bool isActive 				{ get { return _isActive; } }
	
	public float soundRangeMin;
	public float soundRangeMax;
	
	private bool _hasBeenHeard			=	false;
	
	public bool hasBeenHeard			{ get { return _hasBeenHeard; } set{_hasBeenHeard = value;} }
	
	public float fadeMaxAlpha			=	1;
	/// <summary>
	/// Upper bound applied in GetMaxAlpha. The starting value of 25 is above any alpha the cycle
	/// sets, so nothing is clamped before ClampAlphaByDistance first runs.
	/// </summary>
	private float distClampAlpha		= 25;
	
	public GameObject creator;
	
	public bool isAlphaClampedByDistance= true;
	
	public bool useCustomAlphaClamps	= false;
	public float custom_MinFadeClampDist;
	public float custom_MaxFadeClampDist;
	public float custom_FadeClampAlpha;

	/// <summary>
	/// -1 means unset. Init fills all three only when minFadeClampDist is still negative, so values
	/// set through the properties beforehand are kept.
	/// </summary>
	private float _minFadeClampDist		=	-1;
	private float _maxFadeClampDist		=	-1;
	private float _minFadeClampAlpha	=	-1;
	public float minFadeClampDist		{ get { return _minFadeClampDist; } set { _minFadeClampDist = value; } }
	public float maxFadeClampDist		{ get { return _maxFadeClampDist; } set { _maxFadeClampDist = value; } }
	public float minFadeClampAlpha		{ get { return _minFadeClampAlpha; } set { _minFadeClampAlpha = value; } }
	
	private float lastPlayerDist;
	
	private bool _updatedThisFrame 		= 	true;
	public bool updatedThisFrame		{ get { return _updatedThisFrame; } }
	
	private AudioSource audioSource;
	
	public bool matchAudioDistance		= 	true;
	
	private bool isInitialized;
	
	
	void Start () 
	{
		// Ramps must fit inside the cycle: ramps of 1 + 1 with duration 5 pass, while 3 + 3 with
		// duration 5 only logs an error and the values are kept.
		if(rampInTime + rampOutTime > duration + MIN_FLOAT_DIFF)
		{
			Debug.LogError(gameObject.transform.name +  ": Duration must be greater than combined ramp time!");	
		}
		
		audioSource = transform.GetComponent<AudioSource>();
		
		if(audioSource && matchAudioDistance && useCustomAlphaClamps)
		{
			audioSource.volume = 1;
			// Makes the AudioSource fall off at the same distance as the custom alpha clamp.
			audioSource.maxDistance = custom_MaxFadeClampDist;
		}
		
		// A far-off position makes the first Update see a move, which triggers UpdateSource and
		// the change check.
		lastPosition = new Vector3(99999, 99999, 99999);
		
		lastSoundMin = -1;
		lastSoundMax = -1;
		lastAlphaMax = -1;
		
		soundRangeMin = peakSoundRangeMin;
		soundRangeMax = peakSoundRangeMax;
		fadeMaxAlpha = 1;
		
		// The pulse reaches peakSoundRangeMax after this many seconds, so it always spreads at
		// PULSE_BASE_RANGE units per second whatever the range.
		_maxPulseTime = peakSoundRangeMax / OPSUpdater.PULSE_BASE_RANGE;
		
		mainCam = Camera.main.transform;
		
		if(DEBUG)
		{
			Debug.LogWarning(transform.name + " has DEBUG on.");	
		}
	}
	
	/// <summary>
	/// Runs from the first Update rather than Start, so WorldGrid.instance must exist by then.
	/// </summary>
	private void Init()
	{
		//Once we can be initialized, we need to add ourselves to the list!
		WorldGrid.instance.AddSource(this);
		
		//Set up Alpha Clamps
		if(minFadeClampDist < 0)
		{
			if(!useCustomAlphaClamps)
			{
				minFadeClampDist = OPSController.minFadeClampDist;
				maxFadeClampDist = OPSController.maxFadeClampDist;
				minFadeClampAlpha = OPSController.minFadeClampAlpha;
			}
			else
			{
				minFadeClampDist = custom_MinFadeClampDist;
				maxFadeClampDist = custom_MaxFadeClampDist;
				minFadeClampAlpha = custom_FadeClampAlpha;
			}
		}
		
		isInitialized = true;
	}
	
	void Update()
	{
		if(!isInitialized)
		{
			Init();
		}
		
		// Cleared each frame and raised again below, or by ClampAlphaByDistance, when something
		// changed.
		_updatedThisFrame = false;
		
		// A source links to trackers only once it is active, and only one time.
		if(OPSController.instance && !addedToController && isActive)
		{
			OPSController.instance.AddSource(this);
			addedToController = true;
		}
		
		if(lastPosition != transform.position)
		{
			OPSController.instance.UpdateSource(this);
		}
		
		if(isAlphaClampedByDistance) { ClampAlphaByDistance(); }
		
		if(!useCustomAnimation)
		{	
			if(_isActive)
			{
				PulseEffect();
				
				// While a persistent cycle is past ramp-in, the timer is frozen and the source
				// idles. For example, with duration 5 and rampIn 1 it stops just below 4.
				// Otherwise the timer counts down, or up when reversing.
				if(!(activeTimer < duration - rampInTime && isCurrentlyPersistent))
				{
					if(reverse)
					{
						activeTimer += Time.deltaTime;
						
						// A reverse ends inactive at the full duration and restores the
						// persistence flag for the next start.
						if(activeTimer >= duration)
						{
							activeTimer = duration;
							reverse = false;
							_isActive = false;
							isCurrentlyPersistent = isPersistent;
						}
					}
					else
					{
						activeTimer -= Time.deltaTime;
					}
				}
				
				// The phase is chosen by remaining time. With duration 5, rampIn 1 and rampOut 1,
				// the span 5→4 ramps in, 4→1 idles, 1→0 ramps out, and below 0 ends the cycle. A
				// timer exactly at 1 or 4 matches no branch that frame.
				if(activeTimer < 0)
				{
					_isActive = false;

					if(isLooping)
					{ 
						StartAnimation(); 
					} 
					else if(!isPersistent && destroyOnEnd) 
					{
						if(destroyParentOnEnd && transform.parent) { Destroy(transform.parent.gameObject); }
						
						KillSource();
					}
				}
				else if(activeTimer < rampOutTime)
				{
					FunctionOut();
				}
				else if(activeTimer > rampOutTime && activeTimer < duration - rampInTime)
				{
					FunctionIdle();
				}
				else if(activeTimer > duration - rampInTime)
				{
					FunctionIn();
				}
			}
			else
			{
				//Ensure we're always inaudible
				if(fadeMaxAlpha > MIN_FLOAT_DIFF) { fadeMaxAlpha = 0; }
			}
		}
		else
		{
			// With a custom animation only the pulse advances here; ranges and alpha are left to
			// other code.
			PulseEffect();
		}
		
		// Values are compared with the snapshots from the last change, so a slow drift still
		// raises the flag once it passes the tolerance.
		if(Mathf.Abs(lastSoundMin - soundRangeMin) > MIN_FLOAT_DIFF || 
		   Mathf.Abs(lastSoundMax - soundRangeMax) > MIN_FLOAT_DIFF ||
		   Mathf.Abs(lastAlphaMax - fadeMaxAlpha) > MIN_FLOAT_DIFF ||
		   lastPosition != transform.position || 
		   Mathf.Abs(lastVibration - soundVibration) > MIN_FLOAT_DIFF)
		{
			_updatedThisFrame = true;
			
			lastSoundMin = soundRangeMin;
			lastSoundMax = soundRangeMax;
			lastAlphaMax = fadeMaxAlpha;
			lastPosition = transform.position;
			lastVibration = soundVibration;
		}
	}
	
	private void ClampAlphaByDistance()
	{
		// Distance is measured to the main camera. With clamps of 25 and 50, a distance of 30
		// gives 1 - 5/25 = 0.8, beyond 50 gives minFadeClampAlpha, and within 25 gives 1. Only the
		// middle band flags updatedThisFrame for a distance change.
		float playerDist = Vector3.Distance(this.transform.position, mainCam.position);
		
		if(playerDist > maxFadeClampDist)
		{
			distClampAlpha = minFadeClampAlpha;
		}
		else if(playerDist > minFadeClampDist)
		{
			distClampAlpha = 1 - ((playerDist - minFadeClampDist)/(maxFadeClampDist - minFadeClampDist));
			
			if(Mathf.Abs(lastPlayerDist - playerDist) > MIN_FLOAT_DIFF) { _updatedThisFrame = true; }
		}
		else
		{
			distClampAlpha = 1;
		}
		lastPlayerDist = playerDist;
	}
	
	
	private void PulseEffect()
	{
		// pulseDist grows linearly to peakSoundRangeMax, for example half the range at half of
		// _maxPulseTime. The last step can overshoot by one frame's deltaTime.
		if(_pulseTime < _maxPulseTime)
		{
			_pulseTime += Time.deltaTime;
			_pulseDist = _pulseTime*(peakSoundRangeMax/_maxPulseTime);
		}
		else if(isPulsing)
		{
			_isPulsing = false;
		}
	}
	
	public void StartPulse()
	{
		_pulseTime = 0;
		_isPulsing = true;
	}
	
	public void StartAnimation()
	{
		// Turns the component back on after OPSTrigger disabled it, so that Update runs.
		if(!this.enabled) { this.enabled = true; }
		
		if(!isActive && isEnabled) //do nothing if we're already active!
		{
			_isActive = true;
			
			if(!useCustomAnimation)
			{
				_pulseTime = 0;
				_isPulsing = true;
				
				activeTimer = duration;
				
				isCurrentlyPersistent = isPersistent;
				
				//reset the properties

				switch(functionInType)
				{
				case eFunctionInEnum.GrowIn:
					soundRangeMin = SAFE_MIN_RANGE;
					soundRangeMax = SAFE_MIN_RANGE;
					fadeMaxAlpha = 1;
					break;	
				case eFunctionInEnum.FadeIn:
					soundRangeMin = peakSoundRangeMin;
					soundRangeMax = peakSoundRangeMax;
					fadeMaxAlpha = 0;
					break;
				}
			}
		}
	}
	
	public void StopAnimation()
	{
		if(isActive)
		{
			// Jumps to the start of ramp-out, and clearing persistence keeps the timer moving
			// through it.
			activeTimer = rampOutTime;
			
			isCurrentlyPersistent = false;
			reverse = false;
		}
	}
	
	public void ReverseAnimation()
	{
		// Has no effect while a cycle is active.
		if(!isActive)
		{
			reverse = true;
			isCurrentlyPersistent = false;
			_isActive = true;
		}
	}
	
	public void KillSource()
	{		
		// Unlinks from trackers and the grid before the object goes.
		OPSController.instance.RemoveSource(this);
		
		Destroy(gameObject);
	}
	
	/// <summary>
	/// Copies the settings that spawned copies need; fields not listed keep the target's defaults.
	/// The creator passes down the chain, so every copy points at the first object.
	/// </summary>
	public void CopyTo(OPSSource source)
	{
		source.functionInType = functionInType;
		source.functionOutType = functionOutType;
		source.duration = duration;
		
		source.rampInTime = rampInTime;
		source.rampOutTime = rampOutTime;
		source.alertsBoss = alertsBoss;
		
		source.isPersistent = isPersistent;
		source.destroyOnEnd = destroyOnEnd;
		source.destroyParentOnEnd = destroyParentOnEnd;
		source.isLooping = isLooping;
	
		source.soundVibration = soundVibration;
		
		source.peakSoundRangeMin = this.peakSoundRangeMin;
		source.peakSoundRangeMax = this.peakSoundRangeMax;
		
		source.isEnabled = this.isEnabled;
		
		source.isAlphaClampedByDistance = this.isAlphaClampedByDistance;
		
		if(creator) 
		{ 
			source.creator = creator;
		}
		else
		{
			source.creator = this.gameObject;
		}
	}
	
	private void FunctionOut()
	{
		// The factor falls from 1 to 0 during ramp-out: with rampOut 1 and timer 0.25, the ranges
		// are 25% of peak plus SAFE_MIN_RANGE.
		float factor = activeTimer/rampOutTime;
		
		switch(functionOutType)
		{
			case eFunctionOutEnum.GrowOut:
				soundRangeMin = (peakSoundRangeMin * factor) + SAFE_MIN_RANGE;
				soundRangeMax = (peakSoundRangeMax * factor) + SAFE_MIN_RANGE;
				break;
			case eFunctionOutEnum.FadeOut:
				fadeMaxAlpha = factor;
				break;
		}
	}
	
	private void FunctionIdle()
	{
		if(soundRangeMin != peakSoundRangeMin)
		{
			soundRangeMin = peakSoundRangeMin;
		}
		
		if(soundRangeMax != peakSoundRangeMax)
		{
			soundRangeMax = peakSoundRangeMax;
		}
		
		if(fadeMaxAlpha != 1)
		{
			fadeMaxAlpha = 1;	
		}
	}
	
	private void FunctionIn()
	{
		// The factor rises from 0 to 1 as the timer drops from duration to duration - rampInTime:
		// with duration 5, rampIn 1 and timer 4.5 it is 0.5.
		float factor = (duration - activeTimer)/rampInTime;
		
		switch(functionInType)
		{
		case eFunctionInEnum.GrowIn:
			soundRangeMin = (peakSoundRangeMin * factor) + SAFE_MIN_RANGE;
			soundRangeMax = (peakSoundRangeMax * factor) + SAFE_MIN_RANGE;
			break;	
		case eFunctionInEnum.FadeIn:
			fadeMaxAlpha = factor;
			break;
		}
	}
	
	public float GetRangeMin(bool includeVibration)
	{
		float additive = 0;
		
		// Adds random jitter between 0 and soundVibration, only while active.
		if(includeVibration && isActive) { additive = Random.Range(0, soundVibration); }
		
		return soundRangeMin + additive;
	}
	
	public float GetRangeMax(bool includeVibration)
	{
		float additive = 0;
		
		if(includeVibration && isActive) { additive = Random.Range(0, soundVibration); }
		
		return soundRangeMax + additive;
	}
	
	public float GetMaxAlpha()
	{
		// Keeps alpha between 0 and the distance clamp.
		return Mathf.Clamp(fadeMaxAlpha, 0, distClampAlpha);
	}

	/* Do not delete - we want to be able to easily see OPS as we edit in Unity */
	public void OnDrawGizmos()
	{
		Gizmos.color = Color.cyan;
		Gizmos.DrawSphere(transform.position, 0.5f);
	}
	
	public void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.cyan;
		Gizmos.DrawWireSphere(transform.position, peakSoundRangeMax);
		
		if(useCustomAnimation)
		{
			Gizmos.color = Color.red;
			Gizmos.DrawWireSphere(transform.position, soundRangeMax);
		}
		
		if(useCustomAlphaClamps)
		{
			Gizmos.color = Color.white;
			Gizmos.DrawWireSphere(transform.position, custom_MinFadeClampDist);
			Gizmos.DrawWireSphere(transform.position, custom_MaxFadeClampDist);
		}
	}
}
