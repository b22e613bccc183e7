/*
 * Tracks the mokos following the player. Mokos whose parent object enters this trigger join a
 * follow list, and at most one is held: parented to the main camera and eased to a hold point.
 * Each interact press casts a ray from the screen centre against layer 13 within activateRange. A
 * hit on an ActivatableObject starts it or hands it the held moko. A miss throws the held moko and
 * grabs the next nearby follower. SaveMokos stores a static count of nearby followers, which Init
 * respawns from mokoPrefab on the first Update.
 */
using System.Collections.Generic;
using UnityEngine;

public class MokoManager : MonoBehaviour 
{
	/// <summary>
	/// Static, so it outlives this component across scene loads; SaveMokos writes it and Init reads
	/// it.
	/// </summary>
	public static int numMokosFromLastLevel;
	//---Variables---//
	public GameObject mokoPrefab;
	private ThreatTracker threatTracker;
	
	private static MokoManager _instance = null; 
	
	/// <summary>
	/// Returns null, after logging an error, until some MokoManager has run Start, because
	/// _instance is only assigned there.
	/// </summary>
	public static MokoManager instance
	{ 
		get 
		{
			if(_instance)
			{
				return _instance;
			}
			else
			{
				Debug.LogError("MOKO MANAGER DOES NOT EXIST. Recreate the player from the Pulse>Premade Objects menu.");
				return null;
			}
		}
	}
	
	private List<MokoController> _mokosFollowing;
	public List<MokoController> mokosFollowing{ get{ return _mokosFollowing; } }
	
	public float throwForce = 1000;
	public float throwAngle = 45;
	public float throwXShift = 0.1f;
	/// <summary>
	/// When the throw ray hits something nearer than this, the x component of the preset aim is
	/// recomputed.
	/// </summary>
	public float optimalThrowDist = 10;
	//relativeThrowPosition will be changed in the code.
	private Vector3 relativeThrowPosition = Vector3.forward; 
	/// <summary>
	/// The single held moko; null means nothing is held, which lets TryPickUpMoko take the next
	/// one.
	/// </summary>
	public GameObject mokoToThrow;
	
	//Throw moko direction variables********
	public float MokoRotX;
	public float MokoRotY;
	public float MokoRotZ;
	public float MokoRotW;
	//A quaternion helps us rotate mokos
	private Quaternion mokoRotation;
	private Quaternion mokoScaredRotation;

	public float minMokoPickupRange = 2;
	public AudioSource[] audioArray;
	private PlayerAnimSound playerAnimSound;
	private MokoController mokoToThrowControllerScript;
	public float maxLevelSaveDistance = 20;
	
	//The tricky eyes********
	public Rigidbody fatMoko;
	public MokoController mokoToThrowCtrl;
	private FatMokoController fatMokoController;
	
	private int eyesIndex;
	public float pickupDuration = 1.0f;
	/// <summary>
	/// Any value at or above pickupDuration keeps the pickup easing in Update idle; TryPickUpMoko
	/// sets it to 0 to start one.
	/// </summary>
	private float pickupTimer = 999.0f;
	private Vector3 pickupStartPos = Vector3.zero;
	
	private int rate;
	
	/// <summary>
	/// Edge flag, so Tremble fires once when the alert level enters ChasingPlayer, not on every
	/// frame it stays there.
	/// </summary>
	private bool chasingPlayer= false;
	
	private Camera mainCam;
	
	private bool isInitialized = false;
	
	//---Monobehaviours---//
	
	void Start()
	{
		// The four public components go straight into the Quaternion constructor, giving the held
		// moko's camera-local rotation.
		mokoRotation = new Quaternion(MokoRotX,MokoRotY,MokoRotZ,MokoRotW);
		mokoScaredRotation = mokoRotation;
		mokoScaredRotation.x = 0.1f;
		
		mainCam = Camera.main;
		
		audioArray = GetComponents<AudioSource>();
		playerAnimSound = this.GetComponent<PlayerAnimSound>();
		
		threatTracker = GetComponent<ThreatTracker>();
		if (!threatTracker)
		{
			Debug.LogError(transform.name + " has no ThreatTracker! [Required]");
			enabled = false;
		}
		
		// MokoManager is a singleton
		_instance = this;
		_mokosFollowing = new List<MokoController>();
	}
	
	void Init()
	{
		if (mokoPrefab)
		{
			// Spawned copies are placed 2 units ahead of the player and are not added to
			// _mokosFollowing here.
			for (int i = 0; i < numMokosFromLastLevel; i ++)
			{
				Instantiate(mokoPrefab, transform.position + transform.forward * 2, Quaternion.identity);
			}
		}
		
		isInitialized = true;
	}
	
	public float activateRange = 3;
	public Vector3 mokoScreenPos = Vector3.zero;
	void Update()
	{
		// Init runs once, on the first Update, rather than in Start.
		if (!isInitialized)
		{
			Init();
		}
		
		// While a moko is held, its eyes are refreshed every frame and it trembles once on
		// entering ChasingPlayer.
		if(mokoToThrow){
			eyesWorried();
			
			mokoToThrowControllerScript = mokoToThrow.GetComponent<MokoController>();
			mokoScaredRotation = mokoRotation;
			
			if(ThreatTracker.instance.alertLevel == ThreatTracker.alertLevelOptions.ChasingPlayer)
			{
				if(!chasingPlayer)
				{
					mokoToThrowControllerScript.Tremble();
					chasingPlayer = true;
				}
			}
			else
			{
				chasingPlayer = false;
			}
		}
		
		// Once interact has set a fat moko, each frame checks that the centre ray still hits layer
		// 13 in range. If it does not, the look flag is cleared and a pickup is tried. fatMoko
		// stays set, so this check keeps running.
		if (fatMoko){ 
			// Get middle of the screen
			Ray ray = mainCam.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
			
			RaycastHit hit;
			// Only bit 13 is set, so the raycast sees colliders on layer 13 alone.
			int layerMask = 1 << 13;
			
			if (!Physics.Raycast(ray, out hit, activateRange,layerMask))
			{
				
				fatMokoController.fatMokoLookedAt = false;
				GetNewMoko();
			}
		}
		
		//PICK UP AND FOLLOW************
		if (pickupTimer < pickupDuration)
		{
			// Eases the held moko in camera-local space: with pickupDuration 1 and pickupTimer
			// 0.25 it sits a quarter of the way from pickupStartPos to relativeThrowPosition; at
			// the end it snaps exactly and takes mokoRotation.
			pickupTimer += Time.deltaTime;
			
			if (mokoToThrow)
			{
				mokoToThrow.transform.localPosition = Vector3.Lerp(pickupStartPos, relativeThrowPosition, pickupTimer / pickupDuration);
				
				if (pickupTimer >= pickupDuration)
				{
					mokoToThrow.transform.localPosition = relativeThrowPosition;
					mokoToThrow.transform.localRotation = mokoRotation;
					mokoToThrow.GetComponent<MokoController>().mokoRotation = mokoRotation;
				}		
			}
			else
			{
				// If the held moko was dropped mid-pickup, pushing the timer past the duration
				// ends the easing.
				pickupTimer = 999.0f;
			}
		}
		
		if (PlayerInput.GetInteractDown())
		{
			// Get middle of the screen
			Ray ray = mainCam.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
			
			RaycastHit hit;
			int layerMask = 1 << 13;
			
			//If this has an ActivatableObject script
			if (Physics.Raycast(ray, out hit, activateRange,layerMask))
			{
				ActivatableObject activatableObject = hit.transform.gameObject.GetComponent<ActivatableObject>();
				FatMokoController hitFatMoko = hit.transform.gameObject.GetComponent<FatMokoController>();
				
				if(hitFatMoko){
					fatMokoController = hitFatMoko;
					fatMoko = fatMokoController.rigidbody;
					fatMokoController.fatMokoLookedAt = true;
				}
				
				if (activatableObject)
				{	//If it's not activated yet, let's activate it!
					if(!(activatableObject.isActivated())){
						//If there is a moko position variable, meaning if this is a moko puzzle, spawn one!
						if(activatableObject.mokoPosition && mokoToThrow)
						{
							// A puzzle with a moko slot needs a held moko: the moko is handed
							// over, cleared from mokoToThrow and replaced; with no moko held,
							// nothing starts.
							mokoToThrowCtrl = mokoToThrow.GetComponent<MokoController>();
							mokoToThrowCtrl.SetActivateTarget(activatableObject);
							activatableObject.mokoActivating = mokoToThrow;
							activatableObject.StartActivate();
							
							//Now remove the Moko, and find a new one.
							mokoToThrow = null;
							GetNewMoko();
						}
						else if(!activatableObject.mokoPosition)
						{
							activatableObject.StartActivate();
						}
					}
				}
			}
			//If there's no ActivatableObject object, but there are mokos to throw, throw one!
			else
			{
				// A throw needs at least one follower and a held moko with a Rigidbody.
				if (_mokosFollowing.Count > 0 && mokoToThrow)
				{
					
					mokoToThrowCtrl = mokoToThrow.GetComponent<MokoController>();
					
					if (mokoToThrow.rigidbody)
					{
						mokoToThrowCtrl.SwitchState(MokoController.eStateOptions.Thrown);
						mokoToThrow.collider.enabled = true;
						mokoToThrow.transform.parent = null;
						
						// Calculate trajectory of moko based on what we are
						// aiming at, ideally we want the rotation of the moko
						// to match the direction it's aiming at so we can snp
						// it in the arrow slot correctly.
						
						float angleDot = Vector3.Dot(ray.direction, transform.forward);
						float angleRad = Mathf.Deg2Rad * throwAngle;
						
						// Preset aim in camera space: throwAngle 45 and throwXShift 0.1 give (0.1,
						// 0.707, 0.707).
						Vector3 useIfNoHit = new Vector3( throwXShift, Mathf.Sin(angleRad), Mathf.Cos(angleRad));
						
						RaycastHit hitInfo;
						if (Physics.Raycast(ray, out hitInfo))
						{
							float dist = Vector3.Distance(transform.position, hitInfo.transform.position);
							if (dist < optimalThrowDist)
							{
								// For near targets x is replaced: dist 5 with
								// relativeThrowPosition.x 0.5 gives atan2(5, 0.5) ≈ 1.471 rad, cos
								// ≈ 0.0995, so x ≈ -0.0995.
								useIfNoHit.x = -Mathf.Cos(Mathf.Atan2(Mathf.Clamp(dist, 0, optimalThrowDist), relativeThrowPosition.x));
							}
						}
						
						// At angleDot 1, with the camera ray along the player's forward, only the
						// preset aim is used; at 0 only the raw view ray is used. Both are in
						// camera space until the result is normalised and turned into a world
						// direction.
						Vector3 pickDir = (1 - angleDot) * mainCam.transform.InverseTransformDirection(ray.direction) + angleDot * useIfNoHit;
						
						pickDir.Normalize();
						pickDir = mainCam.transform.TransformDirection(pickDir);
			    		
			    		mokoToThrow.rigidbody.AddForce(pickDir * throwForce);	
						
						
						mokoToThrow = null;
						
						if(Playtomic.API){
							// Position is scaled by 4 and truncated to long, so x 12.3 is logged
							// as 49.
							Playtomic.Log.Heatmap("PlayerPos_MokoThrow", Application.loadedLevelName+"_MokoThrow", (long)(transform.position.x*4), (long)(transform.position.z*4));
						}
						
						playerAnimSound.ThrowMoko();
						GetNewMoko();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Resets and recounts the static total; followers farther away than maxLevelSaveDistance are
	/// not carried over.
	/// </summary>
	public void SaveMokos()
	{	
		numMokosFromLastLevel = 0;
		foreach(MokoController moko in _mokosFollowing)
		{
			if (Vector3.Distance(transform.position, moko.transform.position) < maxLevelSaveDistance)
			{
				numMokosFromLastLevel ++;
			}
		}
	}
	
	/// <summary>
	/// Each follower is switched to Fleeing before Clear stops them following and empties the list.
	/// </summary>
	public void ScatterMokos()
	{
		for (int i = 0; i < _mokosFollowing.Count; i ++)
		{
			mokoToThrow = null;
			_mokosFollowing[i].SwitchState(MokoController.eStateOptions.Fleeing);
		}
		
		Clear();
	}
	
	/// <summary>
	/// A new follower plays its follow sound, follows this GameObject and becomes the held moko if
	/// none is held.
	/// </summary>
	private void AddMoko(MokoController mokoToAdd)
	{
		_mokosFollowing.Add(mokoToAdd);
		mokoToAdd.mokoAnimSound.Follow();
		mokoToAdd.Follow(gameObject);
		TryPickUpMoko(mokoToAdd);
	}
	
	private void RemoveMoko(int index)
	{
		_mokosFollowing[index].StopFollow();
		
		_mokosFollowing.RemoveAt(index);
	}
	
	public void Clear()
	{
		for (int i = 0; i < _mokosFollowing.Count; i ++)
		{
			_mokosFollowing[i].StopFollow();
		}
		
		_mokosFollowing.Clear();
	}
	
	/// <summary>
	/// Kills every follower through SilentKill(false) and empties the list without calling
	/// StopFollow.
	/// </summary>
	public void SilentKillAll()
	{
		foreach (MokoController moko in _mokosFollowing)
		{
			moko.SilentKill(false);
		}
		
		_mokosFollowing.Clear();
	}
	
	//Called by the moko controller before it stops following
	public void NotifyStopFollow(MokoController moko)
	{
		if (_mokosFollowing.Contains(moko))
		{
			_mokosFollowing.Remove(moko);
		}
	}
	
	public void NotifyDeath()
	{
		if (mokoToThrow)
		{
			mokoToThrow = null;
		}
	}
	
	/// <summary>
	/// Tries the first follower, in list order, that is not Thrown and is within
	/// minMokoPickupRange, then stops even if TryPickUpMoko declines it.
	/// </summary>
	private void GetNewMoko()
	{
		for (int i = 0; i < _mokosFollowing.Count; i ++)
		{
			MokoController moko = _mokosFollowing[i];
			
			if (moko.state != MokoController.eStateOptions.Thrown)
			{	
				if (Vector3.Distance(moko.transform.position, transform.position) < minMokoPickupRange)
				{
					TryPickUpMoko(moko);
					break;
				}
			}
		}
	}
	
	public void TryPickUpMoko(MokoController mokoToAdd)
	{
		if (!mokoToThrow && (mokoToAdd.state != MokoController.eStateOptions.Activating))
		{
			// Resetting the timer starts the easing in Update; parenting to the camera makes
			// pickupStartPos and the hold point camera-local.
			pickupTimer = 0;
			mokoToThrow = mokoToAdd.gameObject;
			
			mokoToAdd.SwitchState(MokoController.eStateOptions.Held);
			mokoToAdd.transform.parent = mainCam.transform;
			
			pickupStartPos = mokoToThrow.transform.localPosition;
			relativeThrowPosition = FindMokoRelativeHoldLocation();
			
		}
	}
	
	private Vector3 FindMokoRelativeHoldLocation()
	{
		// mokoScreenPos is a viewport point, with x and y from 0 to 1 and z the distance from the
		// camera; (0.5, 0.5, 1) becomes local (0, 0, 1).
		Vector3 worldPosition = mainCam.ViewportToWorldPoint(mokoScreenPos);
		Vector3 camRelativePos = mainCam.transform.InverseTransformPoint(worldPosition);
		return camRelativePos;
	}
	//-----Collision Stuffs-----//
	
	void OnTriggerEnter(Collider other)
	{
		// The MokoController is looked up on the entering collider's parent, not on the collider
		// itself; followers already listed only get a pickup attempt.
		Transform otherTrans = other.transform.parent;
		
		if (otherTrans)
		{
			MokoController newMokoController = otherTrans.GetComponent<MokoController>();
			
			if (newMokoController)
			{
				if (!_mokosFollowing.Contains(newMokoController))
				{
					if (newMokoController.state != MokoController.eStateOptions.Activating)
					{
						AddMoko(newMokoController);
					}
				}
				else if (newMokoController.state != MokoController.eStateOptions.Activating)
				{
					TryPickUpMoko(newMokoController);
				}
			}
		}
	}

	public void MokoTremble(){
		eyesWorried();
	}

	private void eyesWorried(){
		if(mokoToThrow){
			// Eyes switch to index 11 while the GUI's soundMade is at or above this moko's
			// threshold, and back to originalEyes otherwise.
			if(PulseGUI.instance.soundMade >= mokoToThrow.GetComponent<MokoController>().mokoSoundThreshhold){
				mokoToThrow.GetComponent<MokoController>().eyesIndex = 11;
			}else{
				mokoToThrow.GetComponent<MokoController>().eyesIndex = (mokoToThrow.GetComponent<MokoController>().originalEyes);
			}
		}
	}
}
