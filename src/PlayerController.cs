/*
 * Drives the player each frame through a CharacterController: turning, walking, sprinting on a
 * stamina timer, gravity and jumping. A raycast ground test also triggers landing sounds that
 * depend on the surface. TakeDamage puts the player into the Incapacitated state, where input is
 * ignored and a decaying knockback moves them. The Damaged or Death coroutine then restores
 * Standing after a stun, and either returns health over time or respawns the player at the current
 * checkpoint. PlayerAnimSound plays all sounds, and FixedUpdate reuses the last move direction to
 * push MokoManager's fat moko while interact is held.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerController : MonoBehaviour
{
    private bool noClipOn = false;

    private bool godModeOn = false;

	private CharacterController myController;
    private MokoManager mokoMan;
    private CheckpointTracker checkpointTracker;
    private CameraController cam;

    //MOVEMENT VARIABLES
    public float moveSpeed = 8f;
    public float sprintSpeed = 8f;
    public float jumpSpeed = 5f;
    public float airControl = 0.5f;
    public float turnSpeed = 300f;
    public float incapacitatedTurnMultiplier=0.5f;
	/// <summary>
	/// Seconds the CharacterController has been airborne. It is reset when the controller reports
	/// grounded and is read on landing to scale the camera, breath and OPS range effects.
	/// </summary>
	private float jumpTimer=0;
    /// <summary>
    /// Airtime at which landing effects reach full strength; half of it is enough to trigger the
    /// camera landing cue.
    /// </summary>
    public float maxVolumeJumpTime = 1f;

    public bool cancelSprintOnStop = false;

    /// <summary>
    /// Stamina in seconds, filled to maxSprintTime in Start. Sprinting and jumping drain it, and it
    /// refills otherwise.
    /// </summary>
    private float sprintTimer = 0f;
    public float maxSprintTime = 5f;
    public float minRequiredStartSprintTime = 1f;
    public float regenSprintTimePerSecond = 0.5f;
    public float sprintTimeReducedOnJump = 1f;
    public bool isSprinting = false;

    /// <summary>
    /// Horizontal speed chosen only while grounded, so a jump keeps its take-off speed in the air.
    /// </summary>
    private float lastSpeed = 0f;
    /// <summary>
    /// Normalized direction of the previous frame. It is blended with input while airborne and
    /// passed to FatMokoMovement.
    /// </summary>
    private Vector3 lastMoveDir = Vector3.zero;

    //HEALTH VARIABLES
    private bool init = false;
    /// <summary>
    /// Lets the start-up sounds of a fat moko push play once; it stays false while a push is in
    /// progress.
    /// </summary>
    private bool playOnce = true;
    private int health = 0;
    public int maxHealth = 2;
    public float hurtSoundDelay = 1f;

    public float healthRegenTime = 10f;
    public float damageStunTime = 2f;
    public float deathStunTime = 2f;

    private Vector3 hitDir = Vector3.zero;
    public float maxHitForce = 10f;
    private float hitForce = 10f;
    public float hitFriction = 5f;
    public eMovementStateOptions movementState;

    /// <summary>
    /// Starts below zero so that the first stop can trigger the plant-feet camera cue at once.
    /// </summary>
    private float plantTwoFeetsTimer = -1f;
    public float plantTwoFeetsDelay = 1f;

    /// <summary>
    /// Set by this script's raycast, which is separate from myController.isGrounded, the flag that
    /// gravity and jumping use.
    /// </summary>
    private bool isGrounded = false;
    private bool lockMovement = false;
	
	public bool infiniteSprint = false;

    [HideInInspector]
    public bool isMovementLocked{ get{ return lockMovement; }}
    private float ySpeed = 0f;

    //AUDIO VARIABLES
	private bool playOnceBreathingHeavy=true;
	private bool playOnceBreathing=true;
    public AudioSource[] audioArray;
    public PlayerAnimSound playerAnimSound;
    public EnvironmentAnimSound environmentAnimSound;

    private MaterialType materialType;

    //FATMOKO VARIABLES
    private Transform myTransform;
    private Transform fatMokoTransform;
    private FatMokoController fatMokoController;
    public Rigidbody fatMokoRigidBody;
    public float fatMokoPushForce;
    FatMokoController fatMokoControllerScript;
    FatMokoAnimSound fatMokoAnimSoundScript;
    private GameObject player;
	// Use this for initialization
	void Start ()
    {
        playOnce = true;
        if (renderer)
        {
            renderer.enabled = false;
        }
        myController = GetComponent<CharacterController>();
        mokoMan = GetComponent<MokoManager>();
        checkpointTracker = GetComponent<CheckpointTracker>();

        playerAnimSound = GetComponent<PlayerAnimSound>();
        environmentAnimSound = GetComponent<EnvironmentAnimSound>();
        audioArray = GetComponents<AudioSource>();
        player = transform.gameObject;
        sprintTimer = maxSprintTime;
        health = maxHealth;
        // A missing required component disables this script and ends Start, so Update never runs
        // without it.
        if(!myController)
        {
            Debug.LogError("Player has no CharacterController!");
            enabled=false;
            return;
        }
        if(!mokoMan)
        {
            Debug.LogError("Player has no MokoManager! [Required]");
            enabled=false;
            return;
        }
        if(!checkpointTracker)
        {
            Debug.LogError("Player has no CheckpointTracker!");
            enabled=false;
            return;
        }
        if(!playerAnimSound)
        {
            Debug.LogError("Player has no animSound!");
            enabled=false;
            return;
        }

        cam = Camera.main.GetComponent<CameraController>();
        if(!cam)
        {
            Debug.LogError("Main camera has no controller or Camera.main is pointed somewhere wrong.");
        }

        // playLogged is static, so Log.Play is sent only once per run even if the player is
        // created again.
        if(Playtomic.API)
        {
            if(!playLogged)
            {
                Playtomic.Log.Play();
                playLogged = true;
            }
            this.StartCoroutine("StatSend");
        }
        else
        {
            Debug.LogWarning(this.transform.name + ": Playtomic API not initialized, cannot push data to server.");
        }
	}

    public static bool playLogged = false;
	
	// Update is called once per frame
	void Update () {
		// The first Breathing call is made here so that PlayerAnimSound.Start has already cached
		// this controller.
		if (!init)
		{
			initialize();
		}

        plantTwoFeetsTimer -= Time.deltaTime;

        // Each change between sprinting and not sprinting fires one sound. Starting a sprint
        // schedules heavy breathing after a second, and stopping starts the normal breathing loop
        // again.
        if(isSprinting)
        {
			if(playOnceBreathingHeavy)
			{
				StartCoroutine("BreathingHeavy");
				playOnceBreathingHeavy = false;
				playOnceBreathing=true;
			}
		}
		else if(playOnceBreathing)
		{
			playerAnimSound.Breathing();
			playOnceBreathingHeavy = true;
			playOnceBreathing=false;
		}

		// Copies MokoManager's fat moko each frame, so FixedUpdate pushes only a moko that is
		// currently assigned.
		if(mokoMan.fatMoko)
		{
			fatMokoRigidBody = mokoMan.fatMoko;
		}
		else if(!mokoMan.fatMoko)
		{
			fatMokoRigidBody = null;
		}


        if(myController)
        {
            Vector3 moveDir;
            // Turn
            float ourTurnSpeed = turnSpeed;

            // If soft locking scale turn speed.
            if (cam.softLock)
                ourTurnSpeed *= cam.softLockMultiplier;

            // While incapacitated, turning, sprint input, the ground test, movement from input and
            // stamina are all skipped, and knockback moves the player instead.
            if (movementState != eMovementStateOptions.Incapacitated)
            {
                // Turn.
                transform.Rotate(0, Input.GetAxis("Look X") * ourTurnSpeed * Time.deltaTime * ((MainMenu.invertX) ? -1 : 1), 0);

                // Sprint.
                if(PlayerInput.GetSprint())
                {
                    // A sprint can start only with more than minRequiredStartSprintTime of stamina
                    // (1 of 5 seconds by default). Once started, it lasts while the button is held
                    // until stamina runs out.
                    if(sprintTimer > minRequiredStartSprintTime)
                        isSprinting = true;
                }
                else if(PlayerInput.GetSprintUp())
                    isSprinting = false;

                // Test if the player is grounded.
                const int layerMask = 6145;
                RaycastHit hit;
                // The ray reaches half the capsule height plus its radius below the transform
                // position, which is 1.5 units for a height of 2 and a radius of 0.5. Only layers
                // in the mask count as ground.
                if(Physics.Raycast(transform.position, Vector3.down, out hit, (myController.height/2) + myController.radius, layerMask))
                {
                    materialType = hit.transform.GetComponent<MaterialType>();

                    // The landing branch runs only on the first frame the ray finds ground after
                    // missing it. A material other than the four listed plays no landing sound.
                    if(!isGrounded)
                    {
						if(materialType)
						{
							if(materialType.CurrentMaterial() == MaterialType.eMaterialType.Dirt)
							{
								playerAnimSound.Jump();
							}
							else if(materialType.CurrentMaterial() == MaterialType.eMaterialType.Rock)
							{
								playerAnimSound.JumpRock();
							}
							else if(materialType.CurrentMaterial() == MaterialType.eMaterialType.Wood)
							{
								playerAnimSound.JumpWood();
							}
							else if(materialType.CurrentMaterial() == MaterialType.eMaterialType.Leaves)
							{
								playerAnimSound.JumpLeaves();
							}
						}
						else
						{
							playerAnimSound.Jump();
						}
                    	OPSSource os = GetComponent<OPSTrigger>().SpawnCopy(hit.point);
                        // jumpTimer still holds the airtime here: it is reset only in the gravity
                        // step below, and only when myController.isGrounded, which reflects the
                        // previous Move.
                        if(jumpTimer >= maxVolumeJumpTime*0.5)
                        {
                            cam.JumpLand();
                        }
						if(jumpTimer >= maxVolumeJumpTime)
						{
							playerAnimSound.BreathingJumpExhale();
						}
                        // The OPS peak ranges scale with airtime: 0.5 s in the air with a
                        // maxVolumeJumpTime of 1 halves them, and a full second or more leaves
                        // them whole.
                        float val = jumpTimer / maxVolumeJumpTime;
                        val = Mathf.Clamp01(val);
                        os.peakSoundRangeMax *= val;
                        os.peakSoundRangeMin *= val;
                    }

                    isGrounded = true;
                }
                else
                {
                    isGrounded = false;
                }

                // Move.
                moveDir = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
                moveDir = transform.TransformDirection(moveDir);
				// In the air, input only nudges the previous direction. For example, (0,0,1) plus
				// 0.5 × (1,0,0) gives (0.5,0,1), which normalizes to about (0.45,0,0.89).
				if(!isGrounded)
                    moveDir = lastMoveDir + airControl * moveDir;
                // Normalizing makes any nonzero input count as full speed.
                moveDir.Normalize();
                lastMoveDir = moveDir;

                if(isGrounded)
                {
                    if(moveDir == Vector3.zero)
                    {
                        // The camera cue fires only on entering Standing, and no sooner than
                        // plantTwoFeetsDelay after the previous cue.
                        if(movementState != eMovementStateOptions.Standing && plantTwoFeetsTimer < 0)
                        {
                            cam.PlantTwoFeets();
                            plantTwoFeetsTimer = plantTwoFeetsDelay;
                        }

                        movementState = eMovementStateOptions.Standing;
                        lastSpeed = 0f;
                        // If you let go of forward, and you must cancel sprint upon this, your sprint will be cancelled. Does not cancel regeneration of your sprint time.
                        if(cancelSprintOnStop || sprintTimer < minRequiredStartSprintTime)
                            isSprinting = false;
                    }
                    else
                    {
                        if(isSprinting)
                        {
                            movementState = eMovementStateOptions.Sprinting;
                            lastSpeed = sprintSpeed;
                        }
                        else
                        {
                            movementState = eMovementStateOptions.Walking;
                            lastSpeed = moveSpeed;
                        }
                    }
                }
                moveDir = moveDir * lastSpeed;

                // Stamina drains at one second per second only while sprinting on the move, and
                // infiniteSprint stops the drain. Otherwise it refills: at 0.5 per second, an
                // empty 5-second bar is full after 10 seconds.
                if(isSprinting && movementState == eMovementStateOptions.Sprinting && !infiniteSprint)
                    sprintTimer -= Time.deltaTime;
                else if(sprintTimer < maxSprintTime)
                    sprintTimer += regenSprintTimePerSecond*Time.deltaTime;
                // This check also catches a negative value left by the jump cost below, which is
                // charged even when not sprinting.
                if(sprintTimer <= 0)
                {
                    sprintTimer = 0f;
                    isSprinting = false;
					StartCoroutine("BreathingHeavy");
                }
            }
            else
            {
                // hitDir is the unit direction from Incapacitate. hitForce starts at maxHitForce, drops by
                // hitFriction each second and is floored at 0, so with 10 and 5 the knockback ends
                // after 2 seconds.
                moveDir = hitDir * hitForce;
                hitForce -= hitFriction * Time.deltaTime;
                hitForce = Mathf.Clamp(hitForce,0,hitForce);
            }

            // Simple gravity.
            if(!myController.isGrounded)
            {
                // The landing frame resets both the vertical speed and the airtime.
                ySpeed += Physics.gravity.y * Time.deltaTime;
                jumpTimer += Time.deltaTime;
            }
            else {
                ySpeed = 0;
                jumpTimer = 0;
            }

            // Jumping checks the controller's own grounded flag, and each jump costs
            // sprintTimeReducedOnJump of stamina. A stunned player cannot jump.
            if (Input.GetButton("Jump") && myController.isGrounded && movementState != eMovementStateOptions.Incapacitated)
            {
                ySpeed = jumpSpeed;
                sprintTimer -= sprintTimeReducedOnJump;
            }
                
            moveDir.y += ySpeed;

            // A lock skips only this Move call; turning, stamina and gravity keep updating.
            if(!lockMovement)
                myController.Move(moveDir * Time.deltaTime);
        }
    }

    void FixedUpdate()
    {
        // Forces on the moko's Rigidbody are applied on the physics step, using the normalized
        // direction from the latest Update.
        FatMokoMovement(lastMoveDir);
    }

	public bool IsGrounded()
	{
		return isGrounded;
	}

    public void LockMovement(bool on)
    {
        lockMovement = on;
    }

    public void TakeDamage(Vector3 direction, bool kill=false)
    {
        // Hits are ignored while incapacitated, which gives invulnerability until a coroutine
        // restores Standing.
        if(movementState == eMovementStateOptions.Incapacitated || godModeOn)
            return;

        hitDir = direction;

        ThreatTracker.instance.ClearThreat();

        Incapacitate();

        // With maxHealth 2, the first hit leaves 1 health and the next hit kills; kill forces
        // death at any health. Damaged runs up to its first wait inside StartCoroutine, so health
        // drops during this call.
        if(health > 1 && !kill)
        {
            Debug.Log("YOU'VE BEEN HIT BY THE BOSS. PLACE ONE (1) MOKO IN THE DISCARD PILE AND REMOVE A HEALTH MARKER. TAP ALL REMAINING MOKOS.");
			StartCoroutine(PlayAfterSeconds(hurtSoundDelay, playerAnimSound.PlayerDamaged));

            // Find the mokoToThrow and implement your effect ONLY if it is not being thrown
            // HACK ALERT
            if (mokoMan && mokoMan.mokoToThrow)
                mokoMan.mokoToThrow.GetComponent<MokoController>().playerHurt = true;
            
            
            this.StartCoroutine("Damaged");
        }
        else
        {
            StartCoroutine(PlayAfterSeconds(hurtSoundDelay, playerAnimSound.PlayerDeath));
			playerAnimSound.EarRing();
            mokoMan.SilentKillAll();
            this.StartCoroutine("Death");
            mokoMan.NotifyDeath();
            Debug.Log ("You died. Continue?");
        }
    }

    private delegate void SoundToPlay();
    
    IEnumerator PlayAfterSeconds(float delay, SoundToPlay sound)
    {
        yield return new WaitForSeconds(delay);
        sound();
    }

    IEnumerator Damaged()
    {
        DepthFogController.instance.AnimateFogChange(0.25f, DepthFogController.eFogOptions.Damaged);
        cam.PlayerHit(false);
        health--;
        Debug.Log("DAMAGED BEGIN");
        yield return new WaitForSeconds(damageStunTime);
        DepthFogController.instance.AnimateFogChange(0.5f, DepthFogController.eFogOptions.Default);
        // Each hit starts its own regeneration, so every lost point returns healthRegenTime
        // seconds after its stun ends, capped at maxHealth.
        this.StartCoroutine("HealthRegen");
        Debug.Log("DAMAGED END");
        movementState = eMovementStateOptions.Standing;
        cam.ForceStopCamAnim();
    }

    IEnumerator Death()
    {
        cam.PlayerHit(true);
        Debug.Log("DEATH BEGIN");
        yield return new WaitForSeconds(deathStunTime);
        
        //HACK ALERT
        health = maxHealth;
        Debug.Log("DEATH END");
        // Health is reset before the teleport, so a HealthRegen still pending from earlier damage
        // finds full health and adds nothing. Without a checkpoint, the player stays where they
        // died.
        if(checkpointTracker.currentCheckpoint)
        {
            checkpointTracker.TeleportToCurrent(transform);
            OPSController.instance.UpdateObject(GetComponent<ThreatTracker>());
        }
        else
            Debug.LogWarning("No checkpoint!");
        movementState = eMovementStateOptions.Standing;
        // Keeps the camera animation running for at least damageStunTime; with both at 2 seconds
        // there is no extra wait.
        if(damageStunTime > deathStunTime)
            yield return new WaitForSeconds(damageStunTime-deathStunTime);
        cam.ForceStopCamAnim();
    }

    IEnumerator HealthRegen()
    {
        yield return new WaitForSeconds(healthRegenTime);
        if(health<maxHealth)
        {
            Debug.Log("BACK!");

            //HACK ALERT
            if (mokoMan.mokoToThrow)
                mokoMan.mokoToThrow.GetComponent<MokoController>().playerHurt = false;

            health++;
        }
    }
    
    IEnumerator StatSend()
    {
        // Loops until Unity stops the coroutine, which happens when this object is disabled or
        // destroyed.
        while(true)
        {
            yield return new WaitForSeconds(20f);
            Playtomic.Log.ForceSend();
        }
    }

    private void Incapacitate()
    {
        movementState = eMovementStateOptions.Incapacitated;
        hitForce=maxHitForce;
        // A zero direction stays zero after Normalize, which gives no knockback.
        hitDir.Normalize();
    }

	public void initialize()
	{
		playerAnimSound.Breathing();
		init = true;
	}

    public void FatMokoMovement(Vector3 moveDir)
    {
        if(fatMokoRigidBody)
        {
			fatMokoAnimSoundScript = fatMokoRigidBody.gameObject.transform.GetComponent<FatMokoAnimSound>();
			fatMokoControllerScript = fatMokoRigidBody.gameObject.transform.GetComponent<FatMokoController>();
			cam = GetComponentInChildren<CameraController>();

			// A moko that freezes on activation cannot be pushed and only shows the grumpy blink.
			if(!fatMokoAnimSoundScript.fatMokoFreezeOnActivate)
			{
				// A push needs interact held while the moko is looked at; losing either one ends
				// the push in the else branch below.
				if(PlayerInput.GetInteract() && fatMokoControllerScript.fatMokoLookedAt)
				{
					fatMokoControllerScript.SwitchState(FatMokoController.eStateOptions.Rolling);
					cam.SoftLockOn(fatMokoRigidBody.transform);
					if(fatMokoAnimSoundScript && playOnce && !fatMokoAnimSoundScript.activating)
					{
						cam.fatMoko=true;
						fatMokoAnimSoundScript.blinkNow = true;
						fatMokoAnimSoundScript.Grumble();
						fatMokoAnimSoundScript.Rolling();
						playOnce = false;
					}
					// A carried moko is dropped, its collider is enabled again and it is set to
					// follow the player.
					if(mokoMan.mokoToThrow)
					{
						mokoMan.mokoToThrow.collider.enabled = true;
						mokoMan.mokoToThrow.transform.parent = null;
						MokoController mokoController = mokoMan.mokoToThrow.GetComponent<MokoController>();
						mokoMan.mokoToThrow = null;
						if (mokoController)
						{
							mokoController.Follow(player) ;
						}
					}
					// Force is added only while the moko moves at 2 units per second or slower,
					// which caps how fast repeated pushes roll it.
					if(fatMokoRigidBody.velocity.magnitude <= 2)
						fatMokoRigidBody.AddForce(moveDir*fatMokoPushForce);
				}
				else
				{
					cam.SoftLockOff();
					// Only a push that had started is ended; an activating moko turns angry
					// instead of closing its eyes.
					if(!playOnce)
					{
						if(!fatMokoAnimSoundScript.activating)
						{
							fatMokoAnimSoundScript.blinkNow = false;
							fatMokoAnimSoundScript.CloseEyes();
							fatMokoAnimSoundScript.RollingOut();
							fatMokoAnimSoundScript.audioArray[1].Stop();
						}
						else
						{
							fatMokoAnimSoundScript.blinkGrumpyNow = true;
							fatMokoControllerScript.SwitchState(FatMokoController.eStateOptions.Activating);
							fatMokoAnimSoundScript.Angry();
							fatMokoAnimSoundScript.RollingOut();
							fatMokoAnimSoundScript.audioArray[1].Stop();
						}
						playOnce = true;
					}
				}
			}
			else
			{
				fatMokoAnimSoundScript.blinkGrumpyNow = true;
			}
        }
    }

    public void noClip() {
        noClipOn = !noClipOn;
        if (noClipOn) {
            // The four layers are toggled together, so a second call restores their collisions
            // with layer 8.
            Physics.IgnoreLayerCollision(8, 0, true);
            Physics.IgnoreLayerCollision(8, 10, true);
            Physics.IgnoreLayerCollision(8, 11, true);
            Physics.IgnoreLayerCollision(8, 13, true);
        } else {
            Physics.IgnoreLayerCollision(8, 0, false);
            Physics.IgnoreLayerCollision(8, 10, false);
            Physics.IgnoreLayerCollision(8, 11, false);
            Physics.IgnoreLayerCollision(8, 13, false);
        }
    }

    public void God() {
        godModeOn = !godModeOn;
    }

	/// <summary>
	/// Walking and sprinting get the same value, so sprinting no longer changes speed.
	/// </summary>
	public void setSpeed(float newSpeed){
		moveSpeed = newSpeed;
		sprintSpeed = newSpeed;
	}

	public IEnumerator BreathingHeavy()
	{
		// Heavy breathing plays only if sprinting still holds a full second later.
		yield return new WaitForSeconds(1f);
		if(isSprinting)
		{
			playerAnimSound.BreathingHeavy();
		}
	}
	/// <summary>
	/// Incapacitated blocks input in Update and makes TakeDamage ignore further hits.
	/// </summary>
	public enum eMovementStateOptions
	{
		Standing=0,
		Walking=1,
		Sprinting=2,
		Incapacitated=3,
	}
}
