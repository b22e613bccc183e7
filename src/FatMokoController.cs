/*
 * Drives one creature through a small state machine (Idle, Rolling, Activating, Released), running
 * the current state's per-frame behaviour from Update. RollToPoint stores a target, and
 * FixedUpdate then pushes the rigidbody horizontally toward it. Once the body reaches the target,
 * a settle countdown starts; Update then eases the rotation back to the rotation stored on
 * FatMokoAnimSound. When the countdown expires, the body turns kinematic and enters Activating.
 * Activating is final: SwitchState and RollToPoint ignore every call made once it is reached.
 */
using UnityEngine;

public class FatMokoController : MonoBehaviour 
{
	#region Variables
	public enum eStateOptions
	{
		Idle,
		Rolling,
		Activating,
		Released
	}

	#region public
	public bool fatMokoLookedAt = false;

	public GameObject Zzzzzz;

	public Quaternion zQuaternion;
	#endregion

	#region private
	private Collider myCollider;
	
	//others
	private FatMokoAnimSound fatMokoAnimSound;
	
	/// <summary>
	/// Makes Idle play its animation and spawn the Z particle only on the first Idle frame.
	/// StartState sets it back to true each time Idle is entered.
	/// </summary>
	bool playOnce = true;
	
	float timer = 0;
	
	//Heavy setup on switching states.
	eStateOptions currentState = eStateOptions.Idle;

	#region State
	PlayerController playerController = null;
	
	AnimateTexture animateTexture;
	
	Vector3 rollToPoint = Vector3.zero;
	
	bool rollingToPoint = false;
	
	Camera mainCam = null;

	bool init = false;
	#endregion

	GameObject zParticle;
	public float settleForce = 100;
	public float settleRotateRate = 0.1f;
	public float maxSettleSpeed = 2;
	public float minSettleDist = 1;

	public float maxSettleTime = 0.5f;

	float settleTimer = -1; // counts down while settling, -1 when not settling
	#endregion
	#endregion

	#region Loops
	void Start()
	{
		zQuaternion = new Quaternion (0, -1, 0, 0.7f);
		
		myCollider = GetComponent<Collider>();
		fatMokoAnimSound = GetComponent<FatMokoAnimSound>();

		animateTexture = GetComponentInChildren<AnimateTexture>();
		// A missing component disables this behaviour, so Update and FixedUpdate never run against
		// null references.
		if(!myCollider)
		{
			Debug.LogError("FatMoko:" + name + "has no Collider!");
			enabled = false;	
			return;
		}

		if(!fatMokoAnimSound)
		{
			Debug.LogError("FatMoko:" + name + "has no animSound!");
			enabled = false;	
			return;
		}
		
		if(!animateTexture)
		{
			Debug.LogError("FatMoko:" + name + "has no animate texture");
			enabled = false;
			return;
		}
		
		mainCam = Camera.main;
	}
	
	/// <summary>
	/// 
	/// What the AI does based on the |currentState.
	/// 
	/// </summary>
	void Update()
	{
		// On the first frame, Idle is re-entered even though currentState already starts as Idle.
		// This runs Idle's StartState setup, resetting playOnce and turning breathing off; init
		// then stops it from repeating.
		if(!init)
		{
			SwitchState(eStateOptions.Idle);
			initialize();
		}
		
		// A positive settleTimer means the target has been reached and settling is under way,
		// while -1 means inactive. For example, with maxSettleTime 0.5 at 60 fps, this branch runs
		// for about 30 frames.
		if (settleTimer > 0) {
			settleTimer -= Time.deltaTime;

			// Each frame covers a fixed 10% of the remaining angle by default, so how fast the
			// rotation settles depends on frame rate.
			transform.rotation = Quaternion.Slerp(transform.rotation, fatMokoAnimSound.originalRot, settleRotateRate);

			if(settleTimer <= 0)
			{
				fatMokoAnimSound.activating = true;
				fatMokoAnimSound.fatMokoFreezeOnActivate = true;
				fatMokoAnimSound.Angry();

				// Going kinematic stops physics from fighting the direct transform moves that
				// Activating makes every frame.
				rigidbody.isKinematic = true;
				
				SwitchState(eStateOptions.Activating);
			}
		}
		
		RunCurrentState();
	}
	
	void FixedUpdate()
	{
		if(rollingToPoint)
		{

			// Force is added only while the body is slower than maxSettleSpeed, which roughly caps
			// the speed. The arrival check sits inside this branch, so passing through the target
			// fast does not start settling.
			if(rigidbody.velocity.magnitude < maxSettleSpeed)
			{
				Vector3 dir = rollToPoint - transform.position;
				dir.y = 0;

				rigidbody.AddForce(dir.normalized * settleForce);

			    // Is it within the settle distance?
			   
			   if (Vector3.Distance(collider.bounds.center, rollToPoint) <= minSettleDist) {

					// Clearing the flag stops the pushing; the countdown that follows runs in
					// Update.
					rollingToPoint = false;

					settleTimer = maxSettleTime;
				}
			}
		
		}

		
	}
	#endregion
	
	#region Switching States
	/// <summary>
	/// 
	/// Switches to the function that corresponds to the current |currentState.
	/// 
	/// </summary>
	void RunCurrentState()
	{
		switch (currentState)
		{
		case eStateOptions.Activating:
			Activating();
			break;
			
		case eStateOptions.Idle:
			Idle();
			break;

		case eStateOptions.Rolling:
			Rolling();
			break;

		case eStateOptions.Released:
			Released();
			break;

		}
	}
	
	/// <summary>
	/// 
	/// Switches the state function to the given state index.
	/// 
	/// </summary>
	public void SwitchState(eStateOptions state)
	{
		// Once Activating is reached, no other state can be entered.
		if(currentState == eStateOptions.Activating)
		{
			return;	
		}
		
		// The old state's cleanup runs before the new state is assigned and set up.
		EndState(currentState);//original self
		currentState = state;
		StartState(currentState);
	}
	
	/// <summary>
	/// 
	/// Sets everything for a state to function correctly.
	/// 
	/// </summary>
	void StartState(eStateOptions state)
	{
		switch(currentState)
		{
		case eStateOptions.Activating:
			fatMokoAnimSound.StruggleUp();
			fatMokoAnimSound.Breathing(true);
			OpenEyesGrumpy();
			fatMokoAnimSound.Angry();
			break;

		case eStateOptions.Idle:
			playOnce = true;
			fatMokoAnimSound.Breathing(false);
			break;

		case eStateOptions.Rolling:
			fatMokoAnimSound.Startled();
			fatMokoAnimSound.RollAnim();
			if(zParticle) {
				ParticleSystem clouds = zParticle.GetComponent<ParticleSystem>();
				// Emission stops at once, but the object is destroyed 5 seconds later so existing
				// particles can fade out.
				clouds.particleSystem.Stop();
					Destroy (zParticle, 5);
			}
			break;
			
		case eStateOptions.Released:
			break;		
		}
	}
	
	/// <summary>
	/// 
	/// Resets the current state so it will be in the same position as the start of the scene.
	/// 
	/// </summary>
	void EndState(eStateOptions state)
	{
		switch(currentState)
		{
		case eStateOptions.Activating:
			break;

		case eStateOptions.Idle:
			break;

		case eStateOptions.Rolling:
			break;

		case eStateOptions.Released:
			break;
		}
	}
	#endregion
	
	#region States

	void Idle()
	{
		if(playOnce) {
			fatMokoAnimSound.Idle();
			if(Zzzzzz) {
				zParticle = Instantiate(Zzzzzz, transform.position + new Vector3(0, 2, 0), zQuaternion) as GameObject;
			}
		playOnce = false;
		}
		timer = 0;
	}
	
	void Rolling()
	{
	}

	public void Released ()
	{
	}

	void Activating()
	{
		Vector3 myPos = transform.position;
		
		// The ray reaches half the collider's width plus 0.1 below the position. If nothing is
		// hit, the body is moved along gravity by hand, since it is kinematic and no longer falls
		// on its own.
		if(!Physics.Raycast(myPos, Vector3.down, collider.bounds.extents.x + .1f))
		{
			transform.Translate(Physics.gravity * Time.deltaTime);
		}

		// Moves 10% of the remaining distance each frame until within 0.1 of the target.
		if(Vector3.Distance(myPos, rollToPoint) > 0.1)
		{
			transform.position = Vector3.Lerp(myPos, rollToPoint, 0.1f);	
		}
		
		// Zeroing y keeps the creature upright, turning only around the vertical axis to face the
		// camera.
		Vector3 lookAtVect = mainCam.transform.position - myPos;
		lookAtVect.y = 0f;
		
		transform.rotation = Quaternion.Slerp
			(transform.rotation, Quaternion.LookRotation(lookAtVect, Vector3.up), 0.1f);
	}

	float Timer()
	{
		timer += Time.deltaTime;
		// Accumulates frame time but clamps at 1, so the result stays between 0 and 1.
		if(timer >=1f)
		{
			timer = 1f;	
		}
		return timer;
	}
	
	#endregion

	#region Set and Get Functions
	
	public void RollToPoint(Vector3 position)
	{
		if(currentState == eStateOptions.Activating)
		{
			return;	
		}
		rollToPoint = position;
		rollingToPoint = true;
	}
	#endregion
		
	public void initialize()
	{
		init = true;	
	}
	
	/// <summary>
	/// The eye methods differ only in arguments: each Close variant swaps start and end and passes
	/// -1 where Open passes 1, and the grumpy pair uses v 0 instead of 0.33333.
	/// </summary>
	public void OpenEyes()
	{
		animateTexture.AnimateTex(new Vector2(0f, 0.33333f), 
	                                   new Vector2(.8f, 0.33333f), 1f, 1f, 0.2f, 0.33333f, false);
	}
	public void CloseEyes()
	{
		animateTexture.AnimateTex(new Vector2(0.8f, 0.33333f), 
	                                   new Vector2(0f, 0.33333f), -1, 1f, 0.2f, 0.33333f, false);	
	}
	
	public void OpenEyesGrumpy()
	{
		animateTexture.AnimateTex(new Vector2(0f, 0f), 
		                          new Vector2(.8f, 0), 1f, 1f, 0.2f, 0.33333f, false);
	}
	
	public void CloseEyesGrumpy()
	{
		animateTexture.AnimateTex(new Vector2(0.8f, 0), 
		                          new Vector2(0f, 0), -1, 1f, 0.2f, 0.33333f, false);	
	}
}
