/*
 * Drives the first-person camera under a player rig. Outside the incapacitated state, each frame
 * turns the camera by the parent's rotation plus a clamped pitch from input. Each frame also
 * layers head bob, shift and roll, a jump-landing dip and random shake on top, and plants
 * footsteps at points in the bob cycle. The footstep path raycasts from alternating foot objects,
 * spawns footprints and sound sources, and picks a surface sound. Hit, death and loading overlays
 * use countdown timers that Update lowers and OnGUI reads against animation curves. A static
 * instance set in Start lets other code reach it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CameraController : MonoBehaviour
{
	#region Variables
	/// <summary>
	/// Used only by HeadBob_Sine: bob speed is this times the state's bob amount over its duration,
	/// e.g. walking 4 × 1.2 / 1.5 = 3.2 timer units per second.
	/// </summary>
	private const float FULL_CURVE_SEGMENTS = 4.0f;

	private static CameraController _instance;
	/// <summary>
	/// Assigned in Start, so reading it before any CameraController has run Start logs an error and
	/// yields null; PlayStinger catches the exception that follows.
	/// </summary>
	public static CameraController instance
	{
		get
		{
			if (_instance == null)
			{
				Debug.LogError("CAMERACONTROLLER DOES NOT EXIST.");
				return null;
			}
			else return _instance;
		}
	}

	#region Animation Curves
	/// <summary>
	/// Per-state curves for HeadBob_Custom; each set is swapped in only when a bob cycle ends, and
	/// the bob curve's key span sets the cycle length.
	/// </summary>
	public AnimationCurve bobStand;
	public AnimationCurve shiftStand;
	public AnimationCurve rollStand;

	public AnimationCurve bobWalk;
	public AnimationCurve shiftWalk;
	public AnimationCurve rollWalk;

	public AnimationCurve bobSprint;
	public AnimationCurve shiftSprint;
	public AnimationCurve rollSprint;
	#endregion

	public float camPitchSpeed = 300.0f;
	public float camPitchClamp = 90.0f;
	public float incapacitatedPitchMultiplier = 0.1f;
	public bool camInverted = false;
	/// <summary>
	/// Accumulated pitch in degrees, kept within plus or minus camPitchClamp and applied on top of
	/// the parent's rotation each frame.
	/// </summary>
	private float camRotPitch = 0.0f;

	public enum eCurveOptions
	{
		SineWave,
		CustomCurves,
	}
	public eCurveOptions curveType = eCurveOptions.CustomCurves;
	/// <summary>
	/// Flips between 1 and -1 at the end of each bob cycle, so shift and roll swing to alternate
	/// sides on successive steps.
	/// </summary>
	private float camRollSide = 1.0f;
	/// <summary>
	/// Resting local height captured in Start; bob and landing offsets are added to it rather than
	/// to the current height, so they do not drift.
	/// </summary>
	private float camOriginY;
	public bool useBob = true;
	public bool useShift = true;
	public bool useRoll = true;
	private float currentBobAmount;
	private float currentShiftAmount;
	private float currentRollAmount;
	private float currentBobDuration;
	private float currentBobSpeed;
	private AnimationCurve currentBob;
	private AnimationCurve currentRoll;
	private AnimationCurve currentShift;

	public float standingBobDuration = 2.0f;
	public float standingBobAmount = 1.0f;
	public float standingShiftAmount = 0.05f;
	public float standingRollAmount = 0.05f;
	public float walkingBobDuration = 1.5f;
	public float walkingBobAmount = 1.2f;
	public float walkingShiftAmount = 0.1f;
	public float walkingRollAmount = 2.0f;
	public float sprintingBobDuration = 1.5f;
	public float sprintingBobAmount = 1.2f;
	public float sprintingShiftAmount = 0.2f;
	public float sprintingRollAmount = 5.0f;
	/// <summary>
	/// Counts down through a bob cycle: in sine mode from half the duration to minus half, in
	/// custom mode from the curve span to zero.
	/// </summary>
	private float bobTimer;

	private PlayerController playerController;
	private Transform camHolder;

	private float shakeMagnitude = 0.0f;
	private float shakeDecay = 0.0f;
	private float maxRumble = 0.0f;
	/// <summary>
	/// Divisor when turning shake magnitude into rumble strength; it stays 1, so rumble equals the
	/// magnitude before clamping.
	/// </summary>
	private float currentShakeMax = 1.0f;

	public bool onlyShakeWhileStanding = true;

	#region LoadingScreen Vars
	public AnimationCurve tahuFade;
    public AnimationCurve tahuFadeBlack;

	public bool startTahuCam = true;
	private Camera tahuCam;

	public RenderTexture tahuRT;

	public float tahuFadeTime = 3.0f;
	public bool endTahuCam = false;

	/// <summary>
	/// Normalized fade position from 0 to 1, written by the fade coroutines and used by OnGUI as
	/// the overlay curve's input.
	/// </summary>
	private float tahuAnimationPoint;
	/// <summary>
	/// Elapsed fade time shared by both fade coroutines; each resets it to zero only when it
	/// finishes.
	/// </summary>
	private float tahuTimer;

	public GameObject gearLoad;
	public Vector2 gearScreenOffsetBottomRight;
    #endregion

	public AnimationCurve redFlash;
	public Texture2D redFlashTx;
	private float redFlashTimer = 0.0f;
	private float redFlashMaxTime;

	public AnimationCurve vignette;
	public Texture2D vignetteTx;
	private float vignetteTimer = 0.0f;
	private float vignetteMaxTime;

	public AnimationCurve fadeToWhite;
	public Texture2D fadeToWhiteTexture;
	private float fadeToWhiteTimer = 0.0f;
	private float fadeToWhiteMaxTime;

	public AnimationCurve jumpLandY;
	private float jumpLandDuration;
	private float jumpLandTimer = 0.0f;

	/// <summary>
	/// Set by the head bob methods and consumed later in the same Update, which is where the
	/// footstep is actually planted.
	/// </summary>
	private bool stepNow = false;
	public float footstepFadeTime = 35.0f;

	public GameObject[] feet;
	public GameObject[] footsteps;
	/// <summary>
	/// Index of the foot that casts the next footstep; it advances after a PlantFootstep call and
	/// wraps to zero.
	/// </summary>
	private int currentFoot = 0;
	public float leavesStepMultiplier = 2.0f;
    /// <summary>
    /// Stops more than one plant per bob cycle; cleared when the cycle restarts.
    /// </summary>
    private bool hasSteppedThisBob = false;
	private PulseGUI pulseGUI;
	private EnvironmentAnimSound environmentAnimSound;
	private Vector3 leftFootPosition;
	/// <summary>
	/// Surface of the last raycast hit, written by PlantFootstep and read by PlayFootstepSound to
	/// pick the clip; null when the hit object has no MaterialType.
	/// </summary>
	private MaterialType materialType;

	public bool fatMoko;
	public AudioSource[] audioArray;

	private bool init = false;

	public float softLockMultiplier = 0.1f;
	public bool softLock
	{
		get
		{
			if (softLockTarget) return true;
			else return false;
		}
	}
    #endregion

    #region Unity Methods
    void Start()
	{
		_instance = this;
		camHolder = transform.parent;
		audioArray = GetComponents<AudioSource>();
		pulseGUI = GetComponent<PulseGUI>();
		environmentAnimSound = GetComponent<EnvironmentAnimSound>();

		if (!transform.parent)
		{
            Debug.LogError("CameraController MUST have a parent! [Required]");
            enabled = false;
		}

		playerController = transform.parent.parent.GetComponent<PlayerController>();
		if (!playerController)
		{
			Debug.LogError("CameraController's parent's parent MUST have a PlayerController! [Required]");
		}

		if (vignette.keys.Length == 0)
        {
            Debug.LogError("Main camera has no vignette anim curve! [Required]");
        }
		if (fadeToWhite.keys.Length == 0)
        {
            Debug.LogError("Main camera has no fadeToWhite anim curve! [Required]");
        }

		camOriginY = transform.localPosition.y;
		// Seeds the bob length; sine mode never changes it, so its cycle always spans the standing
		// duration.
		currentBobDuration = standingBobDuration;
		currentBobAmount = standingBobAmount;

        // An empty curve makes the index -1 and throws, which the catch turns into an error and a
        // disabled component.
        try { jumpLandDuration = jumpLandY.keys[jumpLandY.keys.Length - 1].time; }
        catch
        {
            Debug.LogError(name + " needs a jump land animation curve! [Required]");
            enabled = false;
        }

		if (feet.Length == 0)
		{
			Debug.LogError("Player must have at least one foot object in order for footsteps to function! [Required]");
			enabled = false;
		}

		for (int i = 0; i < feet.Length; i++)
		{
			if (!feet[i].transform.parent.GetComponent<PlayerController>())
			{
				Debug.LogWarning("Player's feet objects should be children of player. I hope you know what you're doing.");
			}
		}

        tahuCam = transform.FindChild ("Tahu Camera").GetComponent<Camera> ();
        if (!tahuCam)
        {
            Debug.LogError(transform.name + ": Missing Tahu Cam!");
        }
        else
        {
            // Matching the main camera's aspect keeps the overlay's render in proportion with the
            // full-screen rectangle OnGUI draws it into.
            tahuCam.aspect = Camera.main.aspect;
        }

		if (startTahuCam)
		{
			// Starts the opening fade-in when the scene begins; OnGUI draws the overlay while
			// startTahuCam is true.
			TahuFadeCam (1);
		}
	}

	/// <summary>
	/// Per frame: relock the cursor, tick the overlay timers, rebuild rotation from parent plus
	/// pitch, apply the landing dip or head bob, plant any pending footstep, then add shake; later
	/// steps multiply onto the rotation set earlier, so this order must be kept.
	/// </summary>
	void Update()
	{
		if (!init)
		{
			initialize();
		}

		//Controls
		if (!Screen.lockCursor && !PulseGUI.instance.isPaused)
		{
			// Relocks the cursor every frame unless the pause menu is open, so any unlock is
			// undone on the next frame.
			Screen.lockCursor = true;
		}

		//UI Countdown
		if (redFlashTimer > 0.0f)
		{
			// These timers count down to or just below zero; OnGUI draws each overlay only while
			// its timer is positive.
			redFlashTimer -= Time.deltaTime;
		}
		if (vignetteTimer > 0.0f)
		{
			vignetteTimer -= Time.deltaTime;
		}
		if (fadeToWhiteTimer > 0.0f)
		{
			fadeToWhiteTimer -= Time.deltaTime;
		}

		#region Input
		// Example: speed 300, a Look Y value of 0.5 and a 0.02 s frame change pitch by 3 degrees;
		// a soft lock target scales that by 0.1 to 0.3 degrees. While incapacitated this whole
		// block is skipped, rotation rebuild included.
		float finalCamPitchSpeed = camPitchSpeed;
        if (playerController.movementState != PlayerController.eMovementStateOptions.Incapacitated)
        {
            if (softLockTarget)
            {
				finalCamPitchSpeed *= softLockMultiplier;
            }

			// With time stopped no input is applied, though the clamp and rotation rebuild still
			// run.
			if (Time.timeScale > 0)
			{
				camRotPitch -= Input.GetAxis("Look Y") * finalCamPitchSpeed * Time.deltaTime * (MainMenu.invertY ? -1 : 1);
			}

			camRotPitch = Mathf.Clamp(camRotPitch, -camPitchClamp, camPitchClamp);

            if (transform.parent)
            {
			    // Starting from the parent's rotation each frame means the roll and shake
			    // multiplied on later in Update act as offsets for this frame only.
			    transform.rotation = transform.parent.rotation;
            }
            else
            {
                Debug.LogError("CameraController lost its parent! [Required]");
                enabled = false;
            }
			transform.rotation *= Quaternion.AngleAxis(camRotPitch, Vector3.right);
		}
		#endregion

		//Camera animation. Woty. Cannae handle that.
		#region jumpLandTimer > 0.0f
		if (jumpLandTimer > 0.0f)
		{
			jumpLandTimer -= Time.deltaTime;

			Vector3 pos2 = transform.localPosition;
			// The curve is read at elapsed time, from 0 up to its last key, and replaces head bob
			// until the timer runs out.
			pos2.y = camOriginY + jumpLandY.Evaluate(jumpLandDuration - jumpLandTimer);
			transform.localPosition = pos2;
		}
		else
		{
			if (curveType == eCurveOptions.SineWave)
			{
				HeadBob_Sine();
			}
			else if (curveType == eCurveOptions.CustomCurves)
			{
				HeadBob_Custom();
			}
		}
		#endregion

		//Plant footstep and other stuff
		if (stepNow)
		{
			// Cleared first so one request plants at most once; the flag below stops a second
			// plant in the same bob cycle, and standing still plants nothing.
			stepNow = false;
            //get on with it
            if (!hasSteppedThisBob)
            {
                hasSteppedThisBob = true;
                if (playerController.movementState != PlayerController.eMovementStateOptions.Standing)
                {
                    PlantFootstep(true);
                }
            }
		}

		//Cam shake
		if (shakeMagnitude > 0.0f)
		{
			// Magnitude falls linearly, e.g. 2 degrees with decay 4 reaches zero after 0.5 s; each
			// frame adds a fresh random tilt up to that size on all three axes.
			shakeMagnitude -= (shakeDecay * Time.deltaTime);
			transform.rotation *= Quaternion.Euler(Random.Range(-shakeMagnitude, shakeMagnitude),
												   Random.Range(-shakeMagnitude, shakeMagnitude),
												   Random.Range(-shakeMagnitude, shakeMagnitude));
			
			// Rumble is the magnitude capped at maxRumble, e.g. magnitude 0.5 with cap 0.3 gives
			// 0.3; values at or below 0.1 send no new vibration, and vibration is stopped once
			// magnitude is gone.
			float rumble = Mathf.Clamp(shakeMagnitude / currentShakeMax, 0.0f, maxRumble);
			if (rumble > 0.1f) XInput.padVibration(rumble, rumble);
		}
		else 
		{
			XInput.stopPadVibration();
		}
	}

    /// <summary>
    /// Each call advances currentFoot, so with two feet both are planted and the index ends where
    /// it began; silent skips sound and the pulse GUI.
    /// </summary>
    public void PlantTwoFeets()
    {
        PlantFootstep(true, true);
        PlantFootstep(true, true);
    }

	void OnDestroy()
	{
		// Stops the pad so vibration does not outlast the camera.
		XInput.stopPadVibration();
	}

    #region Stinger
    /// <summary>
    /// Exceptions from starting the coroutine, such as when instance is null, are caught and
    /// logged; the index is only used later to build a clip name.
    /// </summary>
    public static void PlayStinger(int index, float delay)
    {
        try
        {
            instance.StartCoroutine(instance.PlayStingerAfterDelay(index, delay));
        }
        catch
        {
            Debug.LogError("Stinger index doesn't exist.");
        }
    }

    /// <summary>
    /// Waits in scaled time, then plays the clip named by appending the index, e.g. 3 gives
    /// sfx_Stinger_03, on the second AudioSource.
    /// </summary>
    IEnumerator PlayStingerAfterDelay(int index, float delay)
    {
        yield return new WaitForSeconds(delay);
        SoundManager.instance.PlayClip("sfx_Stinger_0" + index.ToString(), audioArray[1], 1.0f, 1.0f, 1.0f, 1.0f, 128, 0);
    }
    #endregion

    #region Soft Lock
    private Transform softLockTarget;
	public void SoftLockOn(Transform target)
	{
		// While a target is set, softLock is true and Update scales pitch speed by
		// softLockMultiplier.
		softLockTarget = target;
	}
	public void SoftLockOff()
	{
		softLockTarget = null;
	}
	#endregion
	#endregion

	#region Methods
	/// <summary>
	/// Casts 1.5 units down from the current foot; on a hit it plays the first AudioSource, then
	/// may leave a footprint, spawn a sound source and play a surface sound. A miss still advances
	/// to the next foot.
	/// </summary>
	private void PlantFootstep(bool plantSource, bool silent = false)
	{
		//Footstep FX
		RaycastHit hit;
		// Bit mask of layers 0, 11 and 12; other layers are ignored by the cast.
		int layer = 1 << 0 | 1 << 11 | 1 << 12;
		if (Physics.Raycast(feet[currentFoot].transform.position, Vector3.down, out hit, 1.5f, layer))
		{
			materialType = hit.transform.GetComponent<MaterialType>();
			audioArray[0].Play();

			Vector3 position = hit.point;
			// Lifts the footprint slightly so it sits above the surface it lands on.
			position.y += 0.01f;

			if (materialType)
			{
				// Only these four surfaces get a footprint; any other tagged surface returns
				// early, which also skips advancing currentFoot. Surfaces with no MaterialType
				// fall through with no footprint.
				if (materialType.CurrentMaterial() == MaterialType.eMaterialType.Dirt ||
				    materialType.CurrentMaterial() == MaterialType.eMaterialType.Wood ||
				    materialType.CurrentMaterial() == MaterialType.eMaterialType.Rock ||
				    materialType.CurrentMaterial() == MaterialType.eMaterialType.Leaves)
				{
					GameObject footmark = Instantiate(footsteps[currentFoot], position, transform.parent.rotation)
					as GameObject;
					// The footprint is destroyed footstepFadeTime seconds later, 35 by default.
					Destroy(footmark, footstepFadeTime);
				}
				else return;
			}

			if (plantSource)
			{
				// Spawns a copy of the foot's sound source at the footprint point; on leaves its
				// peak range is doubled with the default multiplier of 2.
				OPSSource footstepSource = feet[currentFoot].GetComponent<OPSTrigger>().SpawnCopy(position);
				footstepSource.name = "PlayerFootstep[NO_BOSS]";

				if (materialType)
				{
					if (materialType.CurrentMaterial() == MaterialType.eMaterialType.Leaves)
					{
						footstepSource.peakSoundRangeMax *= leavesStepMultiplier;
					}
				}
			}

			if (!silent) PlayFootstepSound ();
			// The pulse GUI is given the foot's own source range, not the copy's, so the leaves
			// multiplier does not reach it.
			if (pulseGUI && !silent) pulseGUI.HearSound(feet[currentFoot].GetComponent<OPSSource>().peakSoundRangeMax);
		}

		// Alternates feet: with two feet the index goes 0, 1, 0, 1.
		currentFoot++;
		if (currentFoot >= feet.Length) currentFoot = 0;
	}

	/// <summary>
	/// Reads materialType from the latest PlantFootstep and currentFoot before it advances, so it
	/// is called from there; foot 0 gets the plain clip and other feet the R variant, and an
	/// untagged surface uses the dirt clips.
	/// </summary>
	private void PlayFootstepSound()
	{
		if (playerController.isSprinting) { // running sounds
			if (materialType) {
				if (materialType.CurrentMaterial() == MaterialType.eMaterialType.Rock) {
					if (currentFoot == 0) {
						environmentAnimSound.FootstepsRunRock();
					} else {
						environmentAnimSound.FootstepsRunRRock();
					}
				} else if (materialType.CurrentMaterial() == MaterialType.eMaterialType.Dirt) {
					if (currentFoot == 0) {
						environmentAnimSound.FootstepsRun();
					} else {
						environmentAnimSound.FootstepsRRun();
					}
                } else if (materialType.CurrentMaterial() == MaterialType.eMaterialType.Wood) {
                    if (currentFoot == 0) {
                        environmentAnimSound.FootstepsRunWood();
                    } else {
                        environmentAnimSound.FootstepsRunRWood();
                    }
				} else if (materialType.CurrentMaterial() == MaterialType.eMaterialType.Leaves) {
					if (currentFoot == 0) {
						environmentAnimSound.FootstepsRunLeaves();
					} else {
						environmentAnimSound.FootstepsRunRLeaves();
					}
				}
			} else {
				if (currentFoot == 0) {
					environmentAnimSound.FootstepsRun();
				} else {
					environmentAnimSound.FootstepsRRun();
				}
			}
		} else { // walking sounds
			if (materialType) {
				if (materialType.CurrentMaterial() == MaterialType.eMaterialType.Rock) {
					if (currentFoot == 0) {
						environmentAnimSound.FootstepsRock();
					} else {
						environmentAnimSound.FootstepsRRock();
					}
                } else if (materialType.CurrentMaterial() == MaterialType.eMaterialType.Dirt) {
                    if (currentFoot == 0) {
                        environmentAnimSound.Footsteps();
                    } else {
                        environmentAnimSound.FootstepsR();
                    }
				} else if (materialType.CurrentMaterial() == MaterialType.eMaterialType.Wood) {
					if (currentFoot == 0) {
						environmentAnimSound.FootstepsWood();
					} else {
						environmentAnimSound.FootstepsRWood();
					}
				} else if (materialType.CurrentMaterial() == MaterialType.eMaterialType.Leaves) {
                    if (currentFoot == 0) {
                        environmentAnimSound.FootstepsLeaves();
                    } else {
                        environmentAnimSound.FootstepsRLeaves();
                    }
                }
			} else { 
                if (currentFoot == 0) {
                    environmentAnimSound.Footsteps();
                } else {
                    environmentAnimSound.FootstepsR();
                }
			}
		}
	}

	/// <summary>
	/// Walking example: 3.2 units per second with bobTimer sweeping from 1 to -1, since
	/// currentBobDuration stays 2, gives a 0.625 s cycle. The step request fires once the timer
	/// reaches zero, the middle of the sweep.
	/// </summary>
	private void HeadBob_Sine()
	{
        //bobbity bobbity boo
        if (playerController.IsGrounded())
        {
            if (playerController.movementState == PlayerController.eMovementStateOptions.Sprinting)
            {
                currentBobSpeed = ((FULL_CURVE_SEGMENTS * sprintingBobAmount) / sprintingBobDuration);
            }
            else
            {
                if (playerController.movementState == PlayerController.eMovementStateOptions.Walking)
                {
                    currentBobSpeed = ((FULL_CURVE_SEGMENTS * walkingBobAmount) / walkingBobDuration);
                }
                else
                {
                    currentBobSpeed = ((FULL_CURVE_SEGMENTS * standingBobAmount) / standingBobDuration);
                }
            }

            bobTimer -= currentBobSpeed * Time.deltaTime;

            if (bobTimer <= 0.0f) stepNow = true;

            // Past minus half the duration the cycle restarts: timer back to plus half, stepping
            // allowed again, bob height taken from the current state, and the side flipped.
            if (bobTimer < -currentBobDuration / 2.0f)
            {
                bobTimer = currentBobDuration / 2.0f;
                hasSteppedThisBob = false;

                if (playerController.movementState == PlayerController.eMovementStateOptions.Sprinting)
                {
                    currentBobAmount = sprintingBobAmount;
                }
                else
                {
                    if (playerController.movementState == PlayerController.eMovementStateOptions.Walking)
                    {
                        currentBobAmount = walkingBobAmount;
                    }
                    else
                    {
                        currentBobAmount = standingBobAmount;
                    }
                }

                camRollSide = camRollSide > 0.0f ? -1.0f : 1.0f;
            }

            // Height is origin minus half the amount plus amount times the absolute sine; with
            // walking amount 1.2 the camera sits 0.6 below origin at timer 0 and about 0.41 above
            // at timer 1 or -1.
            transform.localPosition = new Vector3(
                0.0f,
                (camOriginY - currentBobAmount / 2.0f) + (currentBobAmount * Mathf.Abs(Mathf.Sin(bobTimer / (currentBobDuration / 2.0f)))),
                0.0f
                );
        }

		//shift and roll
		if (playerController.movementState == PlayerController.eMovementStateOptions.Sprinting)
		{
			currentRollAmount = sprintingRollAmount;
			currentShiftAmount = sprintingShiftAmount;
		}
		else
		{
			if (playerController.movementState == PlayerController.eMovementStateOptions.Walking)
			{
				currentRollAmount = walkingRollAmount;
				currentShiftAmount = walkingShiftAmount;
			}
			else
			{
				currentRollAmount = standingRollAmount;
				currentShiftAmount = standingShiftAmount;
			}
		}

		// Runs even when airborne. sin(1) minus the absolute sine is zero at both ends of the
		// sweep and about 0.84 at its middle, so shift and roll peak mid-step and are centred when
		// camRollSide flips.
		transform.localPosition = new Vector3(
			(1.0f - (Mathf.Abs(Mathf.Sin(bobTimer / (currentBobDuration / 2.0f))) + (1.0f - Mathf.Sin(1.0f)))) * -camRollSide * currentShiftAmount,
			transform.localPosition.y,
			0.0f
			);

		transform.rotation *= Quaternion.AngleAxis((1.0f - (Mathf.Abs(Mathf.Sin(bobTimer / (currentBobDuration / 2.0f))) + (1.0f - Mathf.Sin(1.0f)))) * -camRollSide * currentRollAmount, Vector3.forward);
	}

	/// <summary>
	/// The timer counts down from the curve span and curves are read at elapsed time. bobTimer
	/// starts at zero, so the first grounded frame picks curves before any are evaluated.
	/// </summary>
	private void HeadBob_Custom()
	{
        //bobbity bobbity boo
        if (playerController.IsGrounded())
        {
            if (playerController.movementState == PlayerController.eMovementStateOptions.Sprinting)
            {
                // Speed is the running cycle length over the target state's curve span: 1 when the
                // state matches, faster when switching to a shorter curve, e.g. 0.6 over 0.4 gives
                // 1.5.
                currentBobSpeed = currentBobDuration / (bobSprint.keys[bobSprint.length - 1].time - bobSprint.keys[0].time);
            }
            else
            {
                if (playerController.movementState == PlayerController.eMovementStateOptions.Walking)
                {
                    currentBobSpeed = currentBobDuration / (bobWalk.keys[bobWalk.length - 1].time - bobWalk.keys[0].time);
                }
                else
                {
                    currentBobSpeed = currentBobDuration / (bobStand.keys[bobStand.length - 1].time - bobStand.keys[0].time);
                }
            }

            bobTimer -= currentBobSpeed * Time.deltaTime;

            //plant time is half the bob duration
            if (bobTimer <= currentBobDuration / 2.0f && !hasSteppedThisBob) stepNow = true;

            if (bobTimer <= 0.0f)
            {
                if (playerController.movementState == PlayerController.eMovementStateOptions.Sprinting)
                {
                    currentBob = bobSprint;
                    currentShift = shiftSprint;
                    currentRoll = rollSprint;
                }
                else
                {
                    if (playerController.movementState == PlayerController.eMovementStateOptions.Walking)
                    {
                        currentBob = bobWalk;
                        currentShift = shiftWalk;
                        currentRoll = rollWalk;
                    }
                    else
                    {
                        currentBob = bobStand;
                        currentShift = shiftStand;
                        currentRoll = rollStand;
                    }
                }

                // Cycle length comes from the bob curve alone; shift and roll curves are read over
                // the same span.
                currentBobDuration = currentBob.keys[currentBob.length - 1].time - currentBob.keys[0].time;
                bobTimer = currentBobDuration;

                hasSteppedThisBob = false;

                camRollSide = camRollSide > 0.0f ? -1.0f : 1.0f;
            }

            // Each channel adds up to 0.002 units of random jitter; with both bob and shift off,
            // the position is left as it was.
            if (useBob && useShift)
            {
                transform.localPosition = new Vector3(
                    camRollSide * (currentShift.Evaluate(currentBobDuration - bobTimer) + Random.Range(0.0f, 0.002f)),
                    camOriginY + currentBob.Evaluate(currentBobDuration - bobTimer) + Random.Range(0.0f, 0.002f),
                    0.0f
                    );
            }
            else if (useBob)
            {
                transform.localPosition = new Vector3(
                    0.0f,
                    camOriginY + currentBob.Evaluate(currentBobDuration - bobTimer) + Random.Range(0.0f, 0.002f),
                    0.0f
                    );
            }
            else if (useShift)
            {
                transform.localPosition = new Vector3(
                    camRollSide * (currentShift.Evaluate(currentBobDuration - bobTimer) + Random.Range(0.0f, 0.002f)),
                    0.0f,
                    0.0f
                    );
            }

            if (useRoll)
            {
                // Roll is multiplied onto the rotation Update set earlier this frame.
                transform.rotation *= Quaternion.AngleAxis(camRollSide * (currentRoll.Evaluate(currentBobDuration - bobTimer) + Random.Range(0.0f, 0.002f)), Vector3.forward);
            }
        }
	}

	/// <summary>
	/// Restarts the red flash on each hit, then the fade to white on death or the vignette
	/// otherwise; each timer is set to its curve's last key time and counts down in Update. Curves
	/// with no keys are skipped.
	/// </summary>
	public void PlayerHit(bool died)
	{
		int vRedKeys = redFlash.keys.Length;
		if (vRedKeys > 0)
		{
			redFlashMaxTime = redFlash.keys[vRedKeys - 1].time;
			redFlashTimer = redFlashMaxTime;
		}

		if (died)
		{
			int vFadeKeys = fadeToWhite.keys.Length;
			if (vFadeKeys > 0)
			{
				fadeToWhiteMaxTime = fadeToWhite.keys[vFadeKeys - 1].time;
				fadeToWhiteTimer = fadeToWhiteMaxTime;
			}
		}
		else
		{
			int vVignetteKeys = vignette.keys.Length;
			if (vVignetteKeys > 0)
			{
				vignetteMaxTime = vignette.keys[vVignetteKeys - 1].time;
				vignetteTimer = vignetteMaxTime;
			}
		}

		// Also plays the default animation on the camera's parent; ForceStopCamAnim stops and
		// rewinds it.
		camHolder.animation.Play();
	}

	public void ForceStopCamAnim()
	{
		camHolder.animation.Stop();
		camHolder.animation.Rewind();
	}

	public void JumpLand()
	{
		// Starts the landing dip, which holds off head bob until it ends, and plants two
		// footprints with sound but no sound source.
		jumpLandTimer = jumpLandDuration;
		PlantFootstep(false);
		PlantFootstep(false);
	}

	public void CameraShake(float shakeMagnitude, float shakeDecay, float maxRumble)
	{
		// Ignored when the player is not standing and onlyShakeWhileStanding is set; otherwise
		// replaces any shake in progress.
		if (playerController.movementState != PlayerController.eMovementStateOptions.Standing && onlyShakeWhileStanding)
		{
		}
		else
		{
			this.shakeMagnitude = shakeMagnitude;
			this.shakeDecay = shakeDecay;
			this.maxRumble = maxRumble;
		}
	}

    void OnGUI()
    {
		// Overlays are drawn full screen in this order, so later ones sit on top: white fade, red
		// flash, vignette, then the loading render. Alpha comes from each curve at elapsed time,
		// which is max time minus remaining.
		if (fadeToWhiteTimer > 0.0f)
		{
			GUI.color = new Color(1.0f, 1.0f, 1.0f, fadeToWhite.Evaluate(fadeToWhiteMaxTime - fadeToWhiteTimer));
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeToWhiteTexture);
		}

		if (redFlashTimer > 0.0f)
		{
			GUI.color = new Color(1.0f, 1.0f, 1.0f, redFlash.Evaluate(redFlashMaxTime - redFlashTimer));
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), redFlashTx);
		}

		if (vignetteTimer > 0.0f)
		{
			GUI.color = new Color(1.0f, 1.0f, 1.0f, vignette.Evaluate(vignetteMaxTime - vignetteTimer));
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), vignetteTx);
		}

		if(startTahuCam)
		{
			GUI.color = new Color(1.0f,1.0f,1.0f, tahuFade.Evaluate(tahuAnimationPoint));
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), tahuRT);
		} 
    }



    #region Tahu Start

	public void TahuFadeCam(int dir)
	{
		// A positive dir fades in; zero or negative fades out. Coroutines are started by name.
		if (dir > 0) {
				StartCoroutine ("TahuCamSceneStart");
		} else {
				StartCoroutine ("TahuCamSceneEnd");		
		}
	}
	public void TahuFadeCam(int dir, float fadeTime, bool lockMove)
	{
		// Sets the fade length for this and later fades; movement is locked or unlocked only when
		// fading out.
		tahuFadeTime = fadeTime;
		if (dir > 0) {
				StartCoroutine ("TahuCamSceneStart");
		} else {
				playerController.LockMovement(lockMove);
				StartCoroutine ("TahuCamSceneEnd");		
		}
	}
    
	public IEnumerator TahuCamSceneStart()
	{
		// The point equals elapsed over fade time, e.g. 1.5 of 3 seconds gives 0.5. Each pass
		// waits about 0.01 s but advances by Time.deltaTime. When done it hides the overlay,
		// releases the render texture and disables the camera.
		startTahuCam = true;

		while (tahuTimer < tahuFadeTime)
		{
			tahuAnimationPoint = 1f -((tahuFadeTime - tahuTimer) / tahuFadeTime);
			tahuCam.backgroundColor = new Color(0, 0, 0, tahuFadeBlack.Evaluate(tahuAnimationPoint));                

            tahuTimer += Time.deltaTime;
            if (gearLoad)
            {
                float aspectRatio = (float)Screen.width / (float)Screen.height;
                Vector3 pos = gearLoad.transform.localPosition;
                // The x position follows the screen aspect ratio, e.g. 16:9 gives about 4.53.
                pos.x = 2.55f*aspectRatio;
                gearLoad.transform.localPosition = pos;
            }
            yield return new WaitForSeconds(0.01f);
		}

		tahuTimer = 0.0f;
		startTahuCam = false;
        tahuRT.Release();
		tahuCam.enabled = false;
	}

	//Almost the inverse of the start, same peak duration
	public IEnumerator TahuCamSceneEnd()
	{
		// Runs the point from 1 down to 0 and leaves startTahuCam true, so the overlay stays drawn
		// afterwards; endTahuCam marks completion. tahuTimer is shared with the fade-in and reset
		// only at the end, so running both at once makes each finish early.
		tahuCam.enabled = true;
		startTahuCam = true;
		while (tahuTimer < tahuFadeTime)
		{
			tahuAnimationPoint = Mathf.Clamp((tahuFadeTime - tahuTimer) / tahuFadeTime, 0f, 1f);
			tahuCam.backgroundColor = new Color(0, 0, 0, tahuFadeBlack.Evaluate(tahuAnimationPoint));
            if (gearLoad)
            {
                float aspectRatio = (float)Screen.width / (float)Screen.height;
                Vector3 pos = gearLoad.transform.localPosition;
                pos.x = 2.55f * aspectRatio;
                gearLoad.transform.localPosition = pos;
            }
            tahuTimer += Time.deltaTime;
			yield return new WaitForSeconds(0.01f);
		}

		tahuTimer = 0.0f;
		endTahuCam = true;
        tahuRT.Release();
	}
    #endregion

    #region Misc
    public void initialize()
    {
        // Called by Update on its first frame; it only sets the flag.
        init = true;
    }
    #endregion

    #region Gizmos
    void OnDrawGizmos()
	{
		// Editor aid: two wire spheres at the camera show the OPSController fade clamp distances.
		Gizmos.color = Color.white;
		
		Gizmos.DrawWireSphere(transform.position, OPSController.minFadeClampDist);
		Gizmos.DrawWireSphere(transform.position, OPSController.maxFadeClampDist);
	}
    #endregion
    #endregion
}
