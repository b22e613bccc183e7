/*
 * Drives one Moko creature as a state machine over Idle, Following, Thrown, Fleeing, Activating
 * and Held. FixedUpdate runs the current state's handler, which sets moveDir and currentMoveSpeed.
 * Outside Thrown and Held, it then turns those values into rigidbody velocity or a jump. Update
 * decides jumpNow by probing ahead of the Moko and counts timers down. State changes go through
 * SwitchState so that EndState and StartState can toggle kinematics, layers, particles and sounds.
 * Public calls (Follow, SetActivateTarget, Kill, SilentKill, Tremble) steer it, while HUD and
 * Blink pick the face texture from the global threat, alert and noise levels.
 */
using UnityEngine;

public class MokoController : MonoBehaviour
{
	private const float ACTIVATE_DISTANCE = 0.5f;
	
	public bool nyan;
	
	//Properties
	
	private SphereCollider myCollider;
	
	private Bounds myBounds;
	
	//Used to check position and add velocities.
	private Rigidbody myRigidbody;
	
	/// <summary>
	/// When unset, Kill and SilentKill leave the Moko in place; when set, they teleport it here and
	/// reset it to Idle.
	/// </summary>
	public GameObject nestCheckpoint;
	
	/// <summary>
	/// The starting value set here gets its StartState effects only through initialize on the first
	/// Update.
	/// </summary>
	public eStateOptions currentState = eStateOptions.Idle;
	
	public enum eStateOptions
	{
		Idle,
		Following,
		Thrown,
		Fleeing,
		Activating,
		Held
	}
	public eStateOptions state
	{
		get { return currentState; }
	}
	
	//Is the Moko standing on something that given them solid movement?
	private bool isGrounded;
	
	//Variables for movement.
	private Vector3 moveDir;
	/// <summary>
	/// FixedUpdate normalizes moveDir and scales it by this speed, so either a zero speed or a zero
	/// moveDir stops horizontal motion.
	/// </summary>
	private float currentMoveSpeed;
	/// <summary>
	/// Cooldown counted down in Update and reset to jumpCooldown on each jump; a jump can only
	/// trigger once it reaches zero.
	/// </summary>
	private float jumpTimer;
	private bool jumpNow;
	/// <summary>
	/// Set in Start to half the collider height plus twice the height. For example, a height of 1
	/// gives 0.5 + 2 = 2.5 above the pivot.
	/// </summary>
	private Vector3 edgeYOffset;
	
	//Movement Vars.
	public float followSpeed = 5.0f;
	public float followDistance = 2.0f;
	public float catchUpSpeed = 6.0f;
	public float catchUpDistance = 5.0f;
	public float fleeSpeed = 8.0f;
	public float jumpSpeed = 10.0f;
	/// <summary>
	/// Asks ThreatTracker about this Moko's current position each time it is read.
	/// </summary>
	public bool inNoThreat
	{
		get{
		        return ThreatTracker.PointInNoThreat(transform.position);
		}
	}
	
	//Sound
	private OPSSource bounceSoundSource;
	
	/// <summary>
	/// jumpCooldown is in seconds, and jumpCheckDist is how far past the collider radius the
	/// forward probe in Update reaches.
	/// </summary>
	private float jumpCooldown = 0.5f;
	private float jumpCheckDist = 0.5f;
	private float edgeYOffsetMultiplier = 2.0f;
	
	//Thrown
	private int numThrownBounces;
	private float thrownTimer;
	/// <summary>
	/// A throw ends, while touching ground, after this many landings or once maxThrownTime seconds
	/// have passed.
	/// </summary>
	public int maxThrownBounces = 4;
	public float maxThrownTime = 3.0f;
	
	// Sound
	public AudioSource[] audioArray;
	public MokoAnimSound mokoAnimSound;
	
	//Fleeing
	private float fleeTimer;
	public float maxFleeTime = 5.0f;
	private Vector3 fleeLookDir = Vector3.zero;
	
	//Following
	private GameObject moveTarget;
	
	//Activating
	private ActivatableObject activateTarget;
	private Vector3 activateLookTarget;
	
	private bool init;
	public bool DEBUG = false;
	
	//Surface type.
	public bool dirt = false;
	public bool wood = false;
	public bool rock = false;
	public bool leaves = false;
	private MaterialType materialTypeScript;
	
	//Mouth animation variables.
	private AnimateTextureMoko animateTextureMokoScript;
	/// <summary>
	/// Face row used by Blink; HUD and Held overwrite it each frame, and only values 1 to 12 select
	/// a row in OpenEyesMoko and CloseEyesMoko.
	/// </summary>
	public int eyesIndex = 1;
	public int rate = 0;
	/// <summary>
	/// HUD draws rate from 1 to 44, since integer Random.Range excludes its upper bound. Blink
	/// reverses only at rate 3, so about one chance in 44 per call.
	/// </summary>
	private int maxBlinkRate = 45;
	private bool eyesOpen = true;
	public int originalEyes = 1;
	
	//Sound level at which the Moko gets scared.
	public int mokoSoundThreshhold = 30;
	
	//Particle system for idle Moko animation.
	public GameObject Zzzzzz;
	private GameObject zParticle;
	public Quaternion zQuaternion;
	public GameObject mokoPuff;
	private GameObject mokoPuffObj;
	
	private float endOfTimer = 0.03f;
	
	//Particle System
	private ParticleSystem childParticle;
	
	//moko particle system
	public GameObject mokoBones;
	public GameObject mokoBonesObj;
	
	//Sound Flags
	private bool heldSoundOnce = false;
	
	//############Shake Vars.

	private float shakeMagnitude;
	private float shakeDecay;
	/// <summary>
	/// Tremble copies these into the live shake values. Held lowers the magnitude by decay per
	/// second, so with 1 and 1 a tremble runs one second, starting at up to ±1 degree per axis.
	/// </summary>
	public float maxShakeMagnitude = 1.0f;
	public float maxShakeDecay = 1.0f;
	public bool onlyShakeWhileStanding = false;
	public Quaternion mokoRotation;
	
	//Player gets attacked by the boss then this bool turns to true.
	public bool playerHurt;
	
	// Make Moko sounsd from when moko is held
	private bool smallAmountPlayerSound = true;
	/// <summary>
	/// These flags gate one-shot sounds: bossSoundPlayed lets BossChasing play once, and the noise
	/// and threat branches in HUD and Held re-arm each other's flags.
	/// </summary>
	private bool largeAmountPlayerSound = true;
	private bool throwMokoSoundOnce = true;
	private bool bossSoundPlayed = true;


	private void Start()
	{
		zQuaternion = new Quaternion(0, -1, 0, .7f);
		// Integer Random.Range excludes 4, so the base face row is 1, 2 or 3.
		originalEyes = Random.Range(1, 4);
		eyesIndex = originalEyes;
		myRigidbody = GetComponent<Rigidbody>();
		myCollider = GetComponent<SphereCollider>();
		mokoAnimSound = GetComponent<MokoAnimSound>();
		audioArray = GetComponents<AudioSource>();
		
		//Grab the script attached to the child.
		animateTextureMokoScript = GetComponentInChildren<AnimateTextureMoko>();
		childParticle = GetComponentInChildren<ParticleSystem>();
		// Emission is enabled only while Thrown, by StartState, and disabled again by EndState.
		childParticle.enableEmission = false;
			

		// Disabling the component stops Update and FixedUpdate, so later code can assume these
		// components exist.
		if(!myRigidbody)
		{
			Debug.LogError("Moko: " + name + " has no Rigidbody!");
			enabled = false;
			return;
		}
	
		if(!myCollider)
		{
			Debug.LogError("Moko: " + name + " has no Collider!");
			enabled = false;
			return;
		}
		
		if(!mokoAnimSound)
		{
			Debug.LogError("Moko: " +name+ " has no animSound!");
			enabled = false;
			return;
		}
		
		if(!animateTextureMokoScript)
		{
			Debug.LogError("Moko: " +name+ " has no animate texture script!");
			enabled = false;
			return;
		}
		
		//Get the sound source for jumping sounds.
		bounceSoundSource = GetComponent<OPSSource>();
		// The bounce source stays disabled except during the Thrown state.
		bounceSoundSource.isEnabled = false;
		
		OPSSource[] temp = GetComponentsInChildren<OPSSource>();
		
		// If several children are named ConstantSource, the last one found wins; Kill and
		// SilentKill pass it to OPSController.
		foreach(OPSSource source in temp)
		{
			if(source.transform.name == "ConstantSource")
			{
				constantSoundSource = source;
			}
		}

		//Calculate the offset of the Moko for edge detection.
		edgeYOffset = new Vector3(0.0f, (myCollider.bounds.size.y/2.0f) + ((myCollider.bounds.size.y * edgeYOffsetMultiplier)), 0.0f);
	}
	
	private OPSSource constantSoundSource;
	
	private void Update()
	{
		if(mokoBonesObj)
		{
			// The delayed Destroy removes the bones 60 seconds after the call.
			Destroy(mokoBonesObj,60);
		}
		// Runs on the first Update, after Start has fetched components, so StartState for the
		// preset state can use them.
		if(!init) initialize();
		
		HUD();
		
		if(jumpTimer > 0.0f) 
			jumpTimer -= Time.deltaTime;
		
		//Characters pivot point is often not exactly the lower bounds,
		//So we slightly raise the position for the jump ray check.
		Vector3 pos = transform.position;
		pos.y += 0.1f;
		
		Vector3 dir = moveDir.normalized;
		dir.y = 0.0f;
		dir.Normalize();
		
		if(DEBUG)
			Debug.DrawRay(pos, dir * (myCollider.radius + jumpCheckDist), new Color(1.0f, 1.0f, 0.0f));
		
		// Only layers 0, 10 and 12 can trigger a jump.
		int layerMask = (1 << 12) | (1 << 10) | (1 << 0);
		
		// Probe from 0.1 above the pivot along the flat move direction. With radius 0.5 it reaches
		// 1.0 ahead, and a hit with the cooldown done sets jumpNow for FixedUpdate.
		if(Physics.Raycast(pos, dir, (myCollider.radius + jumpCheckDist), layerMask) && jumpTimer <= 0.0f)
		{
			jumpNow = true;
		}
		else
		{
			jumpNow = false;
		}
		
		if(thrownTimer > 0.0f)
		{
			thrownTimer -= Time.deltaTime;
		}
	}
	
	private void FixedUpdate()
	{
		RunCurrentState();
		// In Thrown and Held, physics or the kinematic holder moves the Moko, so no velocity is
		// written here.
		if(currentState != eStateOptions.Thrown && currentState != eStateOptions.Held)
		{
			RaycastHit hit;
			
			// Grounded if anything on any layer lies within radius + 0.1 straight below the pivot.
			if(Physics.Raycast(transform.position, -Vector3.up, out hit, myCollider.radius + 0.1f))
			{
				if(!isGrounded)  isGrounded = true;
			}
			else
			{
				if(isGrounded)   isGrounded = false;
			}
			
			moveDir.Normalize();
			moveDir *= currentMoveSpeed;
			
			if(jumpNow)
			{
				// A jump replaces the whole velocity, dropping horizontal motion for that step.
				myRigidbody.velocity = new Vector3(0.0f, jumpSpeed, 0.0f);
				mokoAnimSound.Jump();
				jumpTimer = jumpCooldown;
			}
			else
			{
				moveDir.y = myRigidbody.velocity.y; // for gravity and such.
				myRigidbody.velocity = moveDir;
			}
		}
		
	}
	
	private void RunCurrentState()
	{
		switch(currentState)
		{
			case eStateOptions.Activating: 
				mokoAnimSound.Run();
				Activating();
				break;
			case eStateOptions.Fleeing: Fleeing();    break;
			case eStateOptions.Following:  Following();  break;
			case eStateOptions.Idle:       Idle();       break;
			case eStateOptions.Thrown:     Thrown();     break;
			case eStateOptions.Held :      mokoAnimSound.Stop();
				Held();       
				break;
		}
	}
	
	/// <summary>
	/// Switching to the same state still runs EndState and StartState; for example, Idle to Idle
	/// recreates the Z particle.
	/// </summary>
	public void SwitchState(eStateOptions state)
	{
		EndState(currentState);
		currentState = state;
		StartState(currentState);
	}
	
	/// <summary>
	/// Switches on the field currentState, not on the parameter, so it must run after currentState
	/// is assigned, as SwitchState and initialize do.
	/// </summary>
	private void StartState(eStateOptions state)
	{
		switch(currentState)
		{
			case eStateOptions.Activating: 
				mokoAnimSound.Activating();
				animation.Stop();
				break;
			
			case eStateOptions.Fleeing: 
				fleeTimer = maxFleeTime;
				// A random flat direction fixed for the whole flee; Fleeing never recomputes it,
				// and no edge detection runs on it.
				moveDir = new Vector3(Random.Range(-1.0f, 1.0f), 0.0f, Random.Range(-1.0f, 1.0f)); 
				moveDir.Normalize();
				fleeLookDir = moveDir;
				currentMoveSpeed = fleeSpeed;
				break;
			
			case eStateOptions.Following:  
				//Destroy the zParticle casually when they start following.
				if(zParticle)
				{
					ParticleSystem particle = zParticle.GetComponent<ParticleSystem>();
					particle.particleSystem.Stop();
					if(particle)
					{
						particle.particleSystem.Clear();
					}
					Destroy(zParticle,5f);
				}
				mokoAnimSound.Walk();
				break;
		
			case eStateOptions.Idle: 
			//Play the Z Zz particle system when in idle state.
				if(Zzzzzz)
				{
					// Destroys any earlier Z particle so only one exists at a time.
					if(zParticle) Destroy(zParticle);
					// Spawned one unit above and parented so it rides along with the Moko.
					zParticle = Instantiate(Zzzzzz, transform.position + new Vector3(0f,1,0), zQuaternion) as GameObject;
					zParticle.transform.parent = transform;
				}
				mokoAnimSound.Snore();
				mokoAnimSound.Sleep();
				CloseEyesMoko(eyesIndex);
				// With moveDir zero, FixedUpdate keeps only the vertical velocity.
				moveDir = Vector3.zero;   
				break; 
		
			case eStateOptions.Thrown:     
				childParticle.enableEmission = true;
				numThrownBounces = 0;
				thrownTimer = maxThrownTime;
				// Forcing airborne means a ground hit on the first Thrown step already counts as a
				// landing.
				isGrounded = false;
				bounceSoundSource.isEnabled = true;
				break;
		
			case eStateOptions.Held: 
				//Destroy a zParticle when moko is held.
				if(zParticle)
				{
					// Stops and clears the particles at once, then destroys the object after 5
					// seconds.
					ParticleSystem particle = zParticle.GetComponent<ParticleSystem>();
					particle.particleSystem.Stop();
					if(particle)
					{
						particle.particleSystem.Clear();
					}
					Destroy(zParticle,5f);
				}
				
				Blink(eyesIndex, rate);
				heldSoundOnce = true;
				// Re-arms the one-shot Follow and throw sounds for this hold.
				throwMokoSoundOnce = true;
				// Kinematic while held. EndState for Held reverses this and also clears the
				// parent, so any parent set while holding is dropped on exit.
				rigidbody.isKinematic = true;
				SwitchLayers(LayerMask.NameToLayer("fpcam"));
				break; 
		}
	}
	
	/// <summary>
	/// Also switches on the field, so SwitchState calls it before reassigning currentState.
	/// </summary>
	private void EndState(eStateOptions state)
	{
		switch(currentState)
		{
			case eStateOptions.Activating: break;
			
			case eStateOptions.Fleeing: 
				moveDir = Vector3.zero;
				break;
			
			case eStateOptions.Following:  break;
		
			case eStateOptions.Idle:       break;
		
			case eStateOptions.Thrown: 
				childParticle.enableEmission = false;
				bounceSoundSource.isEnabled = false;
				break;
		
			case eStateOptions.Held: 
				rigidbody.isKinematic = false;
				transform.parent = null;
				SwitchLayers(LayerMask.NameToLayer("mokos"));
				break;
		}
	}
	
	/// <summary>
	/// Relayers the root, its children and grandchildren only. A child named FollowTrigger keeps
	/// its layer, but its own children are still changed.
	/// </summary>
	private void SwitchLayers(int layer)
	{
		gameObject.layer = layer;
		
		foreach(Transform child in transform)
		{
			if(child.name != "FollowTrigger")
			{
				child.gameObject.layer = layer;
			}
			
			foreach(Transform childChild in child.transform)
			{
				childChild.gameObject.layer = layer;
			}
		}
	}
	
	/// <summary>
	/// While Thrown, only the target is stored; Thrown switches to Following once it settles.
	/// </summary>
	public void Follow(GameObject objectToFollow)
	{
		moveTarget = objectToFollow;
		
		if(currentState != eStateOptions.Thrown) 
			SwitchState(eStateOptions.Following);
	}
	
	public void StopFollow()
	{
		// The state is left unchanged; Following sees the null target on its next step and
		// switches to Idle.
		moveTarget = null;
	}
	
	public void Kill()
	{
		// The death sound and bones happen even without a nestCheckpoint; the reset below needs
		// one.
		mokoAnimSound.Death();
		mokoBonesObj = Instantiate(mokoBones,transform.position,transform.rotation) as GameObject;
		if(nestCheckpoint)
		{
			OPSController.instance.UpdateSource(constantSoundSource);
			transform.position = nestCheckpoint.transform.position;
			myRigidbody.isKinematic = false;
			// Clears kinematic mode and velocity so held or thrown motion does not carry over to
			// the nest.
			myRigidbody.velocity = Vector3.zero;
			SwitchState(eStateOptions.Idle);
			
			if(moveTarget)
			{
				MokoManager manager = moveTarget.GetComponent<MokoManager>();
				if(manager) manager.NotifyStopFollow(this);
				// NotifyDeath is sent only when this Moko is the manager's mokoToThrow.
				if(manager && manager.mokoToThrow == gameObject) manager.NotifyDeath();
			}
		}
	}
	
	//Same as kill but does not play any sounds.
	public void SilentKill(bool notifyMokoMan = true)
	{
		// Passing false skips NotifyStopFollow. Unlike Kill, this method never calls NotifyDeath.
		if(nestCheckpoint)
		{
			OPSController.instance.UpdateSource(constantSoundSource);
			transform.position = nestCheckpoint.transform.position;
			myRigidbody.isKinematic = false;
			myRigidbody.velocity = Vector3.zero;
			SwitchState(eStateOptions.Idle);
			
			if(moveTarget && notifyMokoMan)
			{
				MokoManager manager = moveTarget.GetComponent<MokoManager>();
				if(manager) manager.NotifyStopFollow(this);
			}
		}
	}
	
	public void SetActivateTarget(ActivatableObject objectToActivate)
	{
		// A null target does nothing and leaves the state unchanged.
		if(objectToActivate)
		{
			activateTarget = objectToActivate;
			transform.position = objectToActivate.mokoPosition.transform.position;
			transform.rotation = objectToActivate.mokoPosition.transform.rotation;
			
			Transform temp = activateTarget.mokoPosition.transform;
			
			// Look point one unit ahead along the anchor's forward axis; Activating keeps facing
			// it.
			activateLookTarget = temp.position + temp.forward;
			
			SwitchState(eStateOptions.Activating);
			
			if(moveTarget)
			{
				MokoManager manager = moveTarget.GetComponent<MokoManager>();
				if(manager) manager.NotifyStopFollow(this);
			}
		}
	}
	
	private void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		// Draws the current activation look point as a red sphere in the editor.
		Gizmos.DrawSphere(activateLookTarget, .25f);
	}
	
	//Walk towards a position
	private void MoveTo(Vector3 destination)
	{
		// Left unnormalized here, so edge detection looks further ahead the farther the
		// destination is.
		moveDir = destination - transform.position;
		moveDir.y = 0.0f;
		
		RunEdgeDetection();
	}
	
	public bool RunEdgeDetection()
	{
		// Looks ahead by moveDir × speed × deltaTime and casts down 2 × edgeYOffset.y. For
		// example, a target 4 away at speed 5 with deltaTime 0.02 looks 0.4 ahead; with offset 2.5
		// it checks 5 down, reaching 2.5 below the pivot. No hit zeroes moveDir and returns true.
		Vector3 edgePosition = transform.position +
							(moveDir * currentMoveSpeed * Time.deltaTime)
							+ edgeYOffset;
		
		// Only layers 0, 9, 12 and 13 count as ground for the edge check.
		int layerMask = (1 << 13) | (1 << 12) | (1 << 9) | (1 << 0);
		
		if(!Physics.Raycast(edgePosition, - Vector3.up, edgeYOffset.y * 2, layerMask))
		{
			moveDir = Vector3.zero;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Does nothing each step; StartState has already zeroed moveDir.
	/// </summary>
	private void Idle()
	{
	}
	
	private void Following()
	{
		Blink(eyesIndex , rate);
		
		//This state actively follows the moveTarget.
		if(moveTarget)
		{
			transform.LookAt(moveTarget.transform.position);
			
			// Uses horizontal distance only, by giving the target the Moko's own height.
			float distance = Vector3.Distance(transform.position, 
							new Vector3(moveTarget.transform.position.x, transform.position.y, moveTarget.transform.position.z));
			
			// Three bands, shown with the defaults: beyond 5 it moves at speed 6; between 2 and 5
			// it moves at speed 5; within 2 it stops.
			if(distance > catchUpDistance)
			{
				currentMoveSpeed = catchUpSpeed;
				MoveTo(moveTarget.transform.position);
				mokoAnimSound.Walk();
			}
			else if(distance > followDistance)
			{
				currentMoveSpeed = followSpeed;
				MoveTo(moveTarget.transform.position);
				mokoAnimSound.Walk();
			}
			else
			{
				// The first stopped step, while speed is still nonzero, plays BaseIdle; later
				// steps play Idle.
				if(currentMoveSpeed > 0.001f)
					 mokoAnimSound.BaseIdle();
				else mokoAnimSound.Idle();
				currentMoveSpeed = 0.0f;
				moveDir = Vector3.zero;
			}
		}
		else
		{
			SwitchState(eStateOptions.Idle);
		}
	}
	
	private void Activating()
	{
		moveDir = Vector3.zero;
		
		// Flattens the look point to the Moko's height so LookAt only turns it around the vertical
		// axis.
		if(Mathf.Abs(activateLookTarget.y - transform.position.y) > 0.001f)
			activateLookTarget.y = transform.position.y;
		
		transform.LookAt(activateLookTarget);
	}
	
	private void Thrown()
	{
		if(throwMokoSoundOnce)
		{
			mokoAnimSound.ThrowMoko();
			throwMokoSoundOnce = false;
		}
		RaycastHit hit;
		
		// Uses a longer probe than FixedUpdate: half the bounds height + 0.3.
		if(Physics.Raycast(transform.position, -Vector3.up, out hit, myCollider.bounds.extents.y + 0.3f))
		{
			if(!isGrounded)
			{
				endOfTimer -= Time.deltaTime;
				if(endOfTimer <= 0.0f)
				{
					endOfTimer = 0.03f;
				}
				// Counted only on an airborne-to-ground transition, so resting on the ground adds
				// no further landings.
				numThrownBounces++;
				isGrounded = true;
			}
			// Checked only while the probe hits ground, so a timed-out Moko still in the air waits
			// until it touches down.
			if(numThrownBounces >= maxThrownBounces || thrownTimer <= 0.0f)
			{
				SwitchState(eStateOptions.Following);
				
				if(moveTarget)
				{
					MokoManager manager = moveTarget.GetComponent<MokoManager>();
					if(manager)
					{
						// The manager tries a pickup only when the Moko lands within
						// followDistance of it.
						if(Vector3.Distance(transform.position, manager.transform.position) < followDistance)
							manager.TryPickUpMoko(this);
					}
				}
			}
		}
		else
		{
			if(isGrounded) isGrounded = false;
		}
	}
	//This function checks the surface Moko bounces on while thrown and plays the bounce with the matching dirt, wood, rock or leaves sound.
	public void OnCollisionEnter(Collision other)
	{
		// Runs only while Thrown. Each contact picks a bounce sound from the other object's
		// MaterialType, defaulting to dirt when it has none. Each sound plays when either the
		// landing count is at most the maximum or the timer is not below zero.
		if(currentState == eStateOptions.Thrown)
		{
			materialTypeScript = other.transform.GetComponent<MaterialType>();
		
			//Dirt bounce.
			if(materialTypeScript)
			{
				if(materialTypeScript.CurrentMaterial() == MaterialType.eMaterialType.Dirt)
				{
					if(numThrownBounces <= maxThrownBounces || thrownTimer >= 0.0f)
					{
						mokoAnimSound.Bounce();
						mokoAnimSound.DirtBounce();
						
					}
				}
				//Wood bounce.
				if(materialTypeScript.CurrentMaterial() == MaterialType.eMaterialType.Wood)
					if(numThrownBounces <= maxThrownBounces || thrownTimer >= 0.0f)
					{
						mokoAnimSound.Bounce();
						mokoAnimSound.WoodBounce();
					}
				
				//Stone bounce.
				if(materialTypeScript.CurrentMaterial() == MaterialType.eMaterialType.Rock)
					if(numThrownBounces <= maxThrownBounces || thrownTimer >= 0.0f)
					{
						mokoAnimSound.Bounce();
						mokoAnimSound.RockBounce();
					}
						
				//Leaves bounce.
				if(materialTypeScript.CurrentMaterial() == MaterialType.eMaterialType.Leaves)
					if(numThrownBounces <= maxThrownBounces || thrownTimer >= 0.0f)
					{
						mokoAnimSound.Bounce();
						mokoAnimSound.LeavesBounce();
					}
			}
			else//Default is dirt
			{
				
				if(numThrownBounces <= maxThrownBounces || thrownTimer >= 0.0f)
					{
						mokoAnimSound.Bounce();
						mokoAnimSound.DirtBounce();
					}
			}
		}
	}
	
	private void Held()
	{
		//Start making panicky Moko faces if the player is attacked by the red guys.
		if(playerHurt && ThreatTracker.instance.alertLevel == ThreatTracker.alertLevelOptions.ChasingPlayer)
		{
			// Hurt while chased: switches to face row 9.
			eyesIndex = 9;
			Blink(eyesIndex, rate);
		}
		else if(!playerHurt && ThreatTracker.instance.alertLevel == ThreatTracker.alertLevelOptions.ChasingPlayer)
		{
			// Unhurt while chased: uses a fixed texture offset instead of Blink and applies any
			// active shake.
			animateTextureMokoScript.changeTextureOffset(new Vector2(.8f, .1666666f));

			if(shakeMagnitude > 0f)
			{
				// Rotation is reset to mokoRotation before each random offset, so shakes do not
				// accumulate.
				transform.localRotation = mokoRotation;
				shakeMagnitude -= shakeDecay * Time.deltaTime;
				transform.rotation *= Quaternion.Euler(Random.Range(-shakeMagnitude, shakeMagnitude),
														Random.Range(-shakeMagnitude,shakeMagnitude),
														Random.Range(-shakeMagnitude,shakeMagnitude));
			}
		}
		else if(PulseGUI.instance.soundMade >= mokoSoundThreshhold)
		{
			eyesIndex = 11;
			Blink(eyesIndex, rate);
			if(smallAmountPlayerSound)
			{
				largeAmountPlayerSound = true;
				bossSoundPlayed = true;
				smallAmountPlayerSound = false;
			}
			if(ThreatTracker.instance.alertLevel == ThreatTracker.alertLevelOptions.ChasingPlayer)
			{
				animateTextureMokoScript.changeTextureOffset(new Vector2(.8f, .1666666f));
			}
		}
		//Make Moko face stop the panicky faces.
		if(PulseGUI.instance.soundMade <= mokoSoundThreshhold - 10 && ThreatTracker.instance.alertLevel != ThreatTracker.alertLevelOptions.ChasingPlayer)
		{
			// Calm again only at or below threshold − 10 (20 with the default 30) and not chased.
			// Noise between 20 and 30 keeps whatever face is current.
			eyesIndex = originalEyes;
			Blink(eyesIndex, rate);
			mokoAnimSound.BaseIdle();
		}
		
		// Plays Follow once per entry into Held.
		if(heldSoundOnce){mokoAnimSound.Follow(); heldSoundOnce = false;}
	}
	
	private void Fleeing()
	{
		Debug.DrawRay(transform.position, fleeLookDir * 2.0f, Color.red);
		
		
		// Faces a point 2 units along the flee direction; after maxFleeTime seconds the Moko goes
		// Idle.
		transform.LookAt(transform.position + (fleeLookDir * 2.0f));
		
		fleeTimer -= Time.deltaTime;
		
		if(fleeTimer <= 0.0f)
			SwitchState(eStateOptions.Idle);
	}
	
	public void initialize()
	{
		// Public, so calling it again reruns StartState for the current state.
		StartState(currentState);
		init = true;
	}
	
	public void Tremble()
	{
		// Restarts the shake at full strength, replacing any shake already in progress.
		shakeMagnitude = maxShakeMagnitude;
		shakeDecay = maxShakeDecay;
		
	}
	
	public void OpenEyesMoko(int iIndex)
	{
		// Plays a forward sweep from x 0 to x 0.8 along the row's y offset for indices 1 to 12 and
		// clears eyesOpen; other indices do nothing.
		if(nyan) return;
		switch(iIndex)
		{
			case 1: animateTextureMokoScript.AnimateTex(new Vector2(0f,.916657f),new Vector2(.8f,.916657f),1.0f,1,.2f,.0833333f,false); 
					eyesOpen = false;
					break;
			case 2: animateTextureMokoScript.AnimateTex(new Vector2(0f,.833324f),new Vector2(.8f,.833324f),1.0f,1,.2f,.0833333f,false); 
					eyesOpen = false;
					break;
			// Index 3 sets one fixed offset instead of animating, in both this method and
			// CloseEyesMoko.
			case 3: animateTextureMokoScript.changeTextureOffset(new Vector2(.8f, .5833325f));
					eyesOpen = false;
					break;
			case 4: animateTextureMokoScript.AnimateTex(new Vector2(0f,.4999992f),new Vector2(.8f,.4999992f),1.0f,1,.2f,.0833333f,false);
					eyesOpen = false;
					break;
			case 5: animateTextureMokoScript.AnimateTex(new Vector2(0f,0f),new Vector2(.8f,0f),1.0f,1,.2f,.0833333f,false); 
					eyesOpen = false;
					break;
			case 6: animateTextureMokoScript.AnimateTex(new Vector2(0f,.7499991f),new Vector2(.8f,.7499991f),1.0f,1,.2f,.0833333f,false);  
					eyesOpen = false;
					break;
			case 7: animateTextureMokoScript.AnimateTex(new Vector2(0f,.6666658f),new Vector2(.8f,.6666658f),1.0f,1,.2f,.0833333f,false);
					eyesOpen = false;
					break;
			case 8: animateTextureMokoScript.AnimateTex(new Vector2(0f,.4166659f),new Vector2(.8f,.4166659f),1.0f,1,.2f,.0833333f,false);  
					eyesOpen = false;
					break;
			case 9: animateTextureMokoScript.AnimateTex(new Vector2(0f,.3333326f),new Vector2(.8f,.3333326f),1.0f,1,.2f,.0833333f,false);  
					eyesOpen = false;
					break;
			case 10: animateTextureMokoScript.AnimateTex(new Vector2(0f,.2499993f),new Vector2(.8f,.2499993f),1.0f,1,.2f,.0833333f,false);  
					 eyesOpen = false;
					break;
			case 11: animateTextureMokoScript.AnimateTex(new Vector2(0f,.0833333f),new Vector2(.8f,.0833333f),1.0f,1,.2f,.0833333f,false);  
					 eyesOpen = false;
					break;
			case 12: animateTextureMokoScript.AnimateTex(new Vector2(0f,.1666666f),new Vector2(.8f,.1666666f),1.0f,1,.2f,.0833333f,false);  
					 eyesOpen = false;
					break;
		}
	}
	
	public void CloseEyesMoko(int iIndex)
	{
		// Plays the reverse sweep from x 0.8 to x 0 with −1 as the third argument and sets
		// eyesOpen; indices outside 1 to 12 do nothing.
		if(nyan) return;
		switch(iIndex)
		{
			case 1: animateTextureMokoScript.AnimateTex(new Vector2(.8f,.916657f),new Vector2(0f,.916657f),-1.0f,1,.2f,.0833333f,false); 
					eyesOpen = true;
					break;
			case 2: animateTextureMokoScript.AnimateTex(new Vector2(.8f,.833324f),new Vector2(0f,.833324f),-1.0f,1,.2f,.0833333f,false); 
					eyesOpen = true;
					break;
			case 3: animateTextureMokoScript.changeTextureOffset(new Vector2(.8f, .5833325f));
					eyesOpen = true;
					break;
			case 4: animateTextureMokoScript.AnimateTex(new Vector2(.8f,.4999992f),new Vector2(0f,.4999992f),-1.0f,1,.2f,.0833333f,false);
					eyesOpen = true;
					break;
			case 5: animateTextureMokoScript.AnimateTex(new Vector2(.8f,0f),new Vector2(0f,0f),-1.0f,1,.2f,.0833333f,false); 
					eyesOpen = true;
					break;
			case 6: animateTextureMokoScript.AnimateTex(new Vector2(.8f,.7499991f),new Vector2(0f,.7499991f),-1.0f,1,.2f,.0833333f,false);  
					eyesOpen = true;
					break;
			case 7: animateTextureMokoScript.AnimateTex(new Vector2(.8f,.6666658f),new Vector2(0f,.6666658f),-1.0f,1,.2f,.0833333f,false);
					eyesOpen = true;
					break;
			case 8: animateTextureMokoScript.AnimateTex(new Vector2(.8f,.4166659f),new Vector2(0f,.4166659f),-1.0f,1,.2f,.0833333f,false);  
					eyesOpen = true;
					break;
			case 9: animateTextureMokoScript.AnimateTex(new Vector2(.8f,.3333326f),new Vector2(0f,.3333326f),-1.0f,1,.2f,.0833333f,false);  
					eyesOpen = true;
					break;
			case 10: animateTextureMokoScript.AnimateTex(new Vector2(.8f,.2499993f),new Vector2(0f,.2499993f),-1.0f,1,.2f,.0833333f,false);  
					 eyesOpen = true;
					break;
			case 11: animateTextureMokoScript.AnimateTex(new Vector2(.8f,.0833333f),new Vector2(0f,.0833333f),-1.0f,1,.2f,.0833333f,false);  
					 eyesOpen = true;
					break;
			case 12: animateTextureMokoScript.AnimateTex(new Vector2(.8f,.1666666f),new Vector2(0f,.1666666f),-1.0f,1,.2f,.0833333f,false); 
					 eyesOpen = true;
					break;
		}
	}
	
	public void Blink(int iIndex, int rate)
	{
		// The parameter rate shadows the field. The forward sweep starts whenever eyesOpen is set
		// and no sweep is running; the reverse waits for rate 3.
		if(nyan) return;
		int index = iIndex;
		
		if(eyesOpen && !animateTextureMokoScript.isAnimating)
		{
			OpenEyesMoko(index);
		}
		
		if(!eyesOpen && !animateTextureMokoScript.isAnimating && rate == 3)
		{
			CloseEyesMoko(index);
		}
	}
	
    //controls Mokos eye animations and sound.
	public void HUD()
	{
		// Runs every frame but only changes the face and sound flags in Following or Held. Later
		// checks override earlier ones: alert gives face 7, noise gives 11, and near-threshold
		// threat outside a no-threat zone gives 9.
		rate = Random.Range(1, maxBlinkRate);
		
		if(currentState == eStateOptions.Following || currentState == eStateOptions.Held)
		{
			
			// BossChasing plays once per arming; the noise and threat branches re-arm it.
			if(ThreatTracker.instance.alertLevel == ThreatTracker.alertLevelOptions.ChasingPlayer && bossSoundPlayed == true)
			{
				mokoAnimSound.BossChasing();
				bossSoundPlayed = false;
			}
			
			if(ThreatTracker.instance.alertLevel == ThreatTracker.alertLevelOptions.Alerted)
			{
				eyesIndex = 7;
			}
			
			if(PulseGUI.instance.soundMade >= mokoSoundThreshhold)
			{
				eyesIndex = 11;
				if(smallAmountPlayerSound)
				{
					largeAmountPlayerSound = true;
					bossSoundPlayed = true;
					smallAmountPlayerSound = false;
				}
			}
			else if(ThreatTracker.instance.alertLevel != ThreatTracker.alertLevelOptions.Alerted)
				eyesIndex = originalEyes;
			
			// Threat within currentThreatThreshholdMod of the threshold counts as high. For
			// example, with a threshold of 100 and the default mod of 15, this starts at 85.
			if((ThreatTracker.instance.threat >= ThreatTracker.instance.currentThreatThreshold-currentThreatThreshholdMod) && !ThreatTracker.instance.inNoThreat && ThreatTracker.instance.alertLevel == ThreatTracker.alertLevelOptions.Idle)
			{
				eyesIndex = 9;
				if(largeAmountPlayerSound)
				{
					smallAmountPlayerSound = true;
					bossSoundPlayed = true;
					largeAmountPlayerSound = false;
				}
			}
			
			// The same near-threshold threat inside a no-threat zone restores the base face and
			// re-arms all three sound flags.
			if((ThreatTracker.instance.threat >= ThreatTracker.instance.currentThreatThreshold-currentThreatThreshholdMod)  && ThreatTracker.instance.inNoThreat && ThreatTracker.instance.alertLevel == ThreatTracker.alertLevelOptions.Idle)
			{
				eyesIndex = originalEyes;
				smallAmountPlayerSound = true;
				largeAmountPlayerSound = true;
				bossSoundPlayed = true;
			}
		}	
			
	}
	
	/// <summary>
	/// How far below ThreatTracker's threshold HUD starts reacting to threat.
	/// </summary>
	public float currentThreatThreshholdMod = 15f;

}
