/*
 * Plays one footstep clip per call, picked at random from one of sixteen Inspector-set arrays of
 * clip names, through the shared SoundManager at the position of the CameraController on the same
 * GameObject. Each of the sixteen public step methods owns one array and one last-index field. The
 * pick is moved forward when it would repeat the clip that array played last. Start must run
 * before any step method plays a clip, since each one reads cameraController at that point.
 */
using UnityEngine;

public class EnvironmentAnimSound : MonoBehaviour {
	/// <summary>
	/// Looked up once in Start; only its transform position is used, as the point each clip is
	/// played at.
	/// </summary>
	CameraController cameraController;
	
	int currentFootstep = 0;
	/// <summary>
	/// Each array holds clip names passed to SoundManager.PlayAudioClip; an empty array makes its
	/// step method play nothing.
	/// </summary>
	public string[] dirtFootstepsSounds;
	public string[] dirtFootstepsRSounds;
	public string[] rockFootstepsSounds;
	public string[] rockFootstepsRSounds;
	public string[] leavesFootstepsSounds;
	public string[] leavesFootstepsRSounds;
	public string[] woodFoodstepsSounds;
	public string[] woodFoodstepsRSounds;
	public string[] dirtRunstepsSounds;
	public string[] dirtRunstepsRSounds;
	public string[] rockRunstepsSounds;
	public string[] rockRunstepsRSounds;
	public string[] leavesRunstepsSounds;
	public string[] leavesRunstepsRSounds;
	public string[] woodRunstepsSounds;
	public string[] woodRunstepsRSounds;
	
	/// <summary>
	/// Last index played from each array, 0 by default, so on an array of two or more clips the
	/// first call never plays entry 0.
	/// </summary>
	int lastDirtFootstepsIndex;
	int lastDirtFootstepsRIndex;
	int lastRockFootstepsIndex;
	int lastRockFootstepsRIndex;
	int lastLeavesFootstepsIndex;
	int lastLeavesFootstepsRIndex;
	int lastWoodFoodstepsIndex;
	int lastWoodFoodstepsRIndex;
	
	int lastDirtRunstepsIndex;
	int lastDirtRunstepsRIndex;
	int lastRockRunstepsIndex;
	int lastRockRunstepsRIndex;
	int lastLeavesRunstepsIndex;
	int lastLeavesRunstepsRIndex;
	int lastWoodRunstepsIndex;
	int lastWoodRunstepsRIndex;
	
	// Use this for initialization
	void Start () 
	{
		// Every step method reads this component's transform, so a CameraController must sit on
		// this GameObject.
		cameraController = GetComponent<CameraController>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	/// <summary>
	/// Dirt walking step, the pattern every step method below repeats with its own array and
	/// last-index field.
	/// </summary>
	public void Footsteps()
	{
		// Checking Length first keeps an empty array from being indexed.
		if (dirtFootstepsSounds.Length > 0)
		{	
			// The integer overload of Random.Range excludes its upper bound, so index runs from 0
			// to Length - 1.
			int index = UnityEngine.Random.Range(0,dirtFootstepsSounds.Length);
			// A repeat of the last clip is moved one step up and wraps to 0: with 3 clips and last
			// index 2, a roll of 2 becomes 3, which is not below 3, so clip 0 plays. With a single
			// clip the wrap returns 0 and that clip plays every time.
			if(index == lastDirtFootstepsIndex)
				index = (++index>= dirtFootstepsSounds.Length)?0:index;
			lastDirtFootstepsIndex = index;
			
			// The clip plays at the camera's current position; the remaining numeric arguments are
			// the same in all sixteen methods.
			SoundManager.instance.PlayAudioClip(dirtFootstepsSounds[index],cameraController.transform.position,1f,10,10,180,120);
		}
	}
	
	/// <summary>
	/// Same as Footsteps but reads dirtFootstepsRSounds, with its own last index, so repeats are
	/// avoided separately from the other dirt array.
	/// </summary>
	public void FootstepsR()
	{
		if (dirtFootstepsRSounds.Length > 0)
		{	
			int index = UnityEngine.Random.Range(0,dirtFootstepsRSounds.Length);
			if(index == lastDirtFootstepsRIndex)
				index = (++index>= dirtFootstepsRSounds.Length)?0:index;
			lastDirtFootstepsRIndex = index;
			
			SoundManager.instance.PlayAudioClip(dirtFootstepsRSounds[index],cameraController.transform.position,1f,10,10,180,120);
		}
	}
	
	//Rock Steps
	public void FootstepsRock()
	{
		// Rock walking step; its last index is tracked apart from the R rock array's.
		if (rockFootstepsSounds.Length > 0)
		{	
			int index = UnityEngine.Random.Range(0,rockFootstepsSounds.Length);
			if(index == lastRockFootstepsIndex)
				index = (++index>= rockFootstepsSounds.Length)?0:index;
			lastRockFootstepsIndex = index;
			
			SoundManager.instance.PlayAudioClip(rockFootstepsSounds[index],cameraController.transform.position,1f,10,10,180,120);
		}
	}
	
	/// <summary>
	/// Rock counterpart of FootstepsR, reading rockFootstepsRSounds.
	/// </summary>
	public void FootstepsRRock()
	{
		if (rockFootstepsRSounds.Length > 0)
		{	
			int index = UnityEngine.Random.Range(0,rockFootstepsRSounds.Length);
			if(index == lastRockFootstepsRIndex)
				index = (++index>= rockFootstepsRSounds.Length)?0:index;
			lastRockFootstepsRIndex = index;
			
			SoundManager.instance.PlayAudioClip(rockFootstepsRSounds[index],cameraController.transform.position,1f,10,10,180,120);
		}
	}
	
	//Wood Steps
	public void FootstepsWood()
	{
		// Wood walking step, reading the array spelled woodFoodstepsSounds.
		if (woodFoodstepsSounds.Length > 0)
		{	
			int index = UnityEngine.Random.Range(0,woodFoodstepsSounds.Length);
			if(index == lastWoodFoodstepsIndex)
				index = (++index>= woodFoodstepsSounds.Length)?0:index;
			lastWoodFoodstepsIndex = index;
			
			SoundManager.instance.PlayAudioClip(woodFoodstepsSounds[index],cameraController.transform.position,1f,10,10,180,120);
		}
	}
	
	/// <summary>
	/// Wood counterpart of FootstepsR; an empty woodFoodstepsRSounds leaves this call silent.
	/// </summary>
	public void FootstepsRWood()
	{
		if (woodFoodstepsRSounds.Length > 0)
		{	
			int index = UnityEngine.Random.Range(0,woodFoodstepsRSounds.Length);
			if(index == lastWoodFoodstepsRIndex)
				index = (++index>= woodFoodstepsRSounds.Length)?0:index;
			lastWoodFoodstepsRIndex = index;
			
			SoundManager.instance.PlayAudioClip(woodFoodstepsRSounds[index],cameraController.transform.position,1f,10,10,180,120);
		}
	}
	
	//Leave Steps
	public void FootstepsLeaves()
	{
		// Leaves walking step, with the same pick-and-play as Footsteps.
		if (leavesFootstepsSounds.Length > 0)
		{	
			int index = UnityEngine.Random.Range(0,leavesFootstepsSounds.Length);
			if(index == lastLeavesFootstepsIndex)
				index = (++index>= leavesFootstepsSounds.Length)?0:index;
			lastLeavesFootstepsIndex = index;
			
			SoundManager.instance.PlayAudioClip(leavesFootstepsSounds[index],cameraController.transform.position,1f,10,10,180,120);
		}
	}
	
	/// <summary>
	/// Leaves counterpart of FootstepsR.
	/// </summary>
	public void FootstepsRLeaves()
	{
		if (leavesFootstepsRSounds.Length > 0)
		{	
			int index = UnityEngine.Random.Range(0,leavesFootstepsRSounds.Length);
			if(index == lastLeavesFootstepsRIndex)
				index = (++index>= leavesFootstepsRSounds.Length)?0:index;
			lastLeavesFootstepsRIndex = index;
			
			SoundManager.instance.PlayAudioClip(leavesFootstepsRSounds[index],cameraController.transform.position,1f,10,10,180,120);
		}
	}
	
		//Run Steps
	public void FootstepsRun()
	{
		// Running uses its own eight arrays and last indices, so repeat avoidance for walking and
		// running never interacts; this one reads dirtRunstepsSounds.
		if (dirtRunstepsSounds.Length > 0)
		{	
			int index = UnityEngine.Random.Range(0,dirtRunstepsSounds.Length);
			if(index == lastDirtRunstepsIndex)
				index = (++index>= dirtRunstepsSounds.Length)?0:index;
			lastDirtRunstepsIndex = index;
			
			SoundManager.instance.PlayAudioClip(dirtRunstepsSounds[index],cameraController.transform.position,1f,10,10,180,120);
		}
	}
	
	/// <summary>
	/// Dirt running counterpart of FootstepsR.
	/// </summary>
	public void FootstepsRRun()
	{
		if (dirtRunstepsRSounds.Length > 0)
		{	
			int index = UnityEngine.Random.Range(0,dirtRunstepsRSounds.Length);
			if(index == lastDirtRunstepsRIndex)
				index = (++index>= dirtRunstepsRSounds.Length)?0:index;
			lastDirtRunstepsRIndex = index;
			
			SoundManager.instance.PlayAudioClip(dirtRunstepsRSounds[index],cameraController.transform.position,1f,10,10,180,120);
		}
	}
	
	//Rock Steps
	public void FootstepsRunRock()
	{
		// Rock running step, reading rockRunstepsSounds.
		if (rockRunstepsSounds.Length > 0)
		{	
			int index = UnityEngine.Random.Range(0,rockRunstepsSounds.Length);
			if(index == lastRockRunstepsIndex)
				index = (++index>= rockRunstepsSounds.Length)?0:index;
			lastRockRunstepsIndex = index;
			
			SoundManager.instance.PlayAudioClip(rockRunstepsSounds[index],cameraController.transform.position,1f,10,10,180,120);
		}
	}
	
	/// <summary>
	/// Rock running counterpart, using rockRunstepsRSounds and lastRockRunstepsRIndex.
	/// </summary>
	public void FootstepsRunRRock()
	{
		if (rockRunstepsRSounds.Length > 0)
		{	
			int index = UnityEngine.Random.Range(0,rockRunstepsRSounds.Length);
			if(index == lastRockRunstepsRIndex)
				index = (++index>= rockRunstepsRSounds.Length)?0:index;
			lastRockRunstepsRIndex = index;
			
			SoundManager.instance.PlayAudioClip(rockRunstepsRSounds[index],cameraController.transform.position,1f,10,10,180,120);
		}
	}
	
	//Wood Steps
	public void FootstepsRunWood()
	{
		// Wood running step, reading woodRunstepsSounds.
		if (woodRunstepsSounds.Length > 0)
		{	
			int index = UnityEngine.Random.Range(0,woodRunstepsSounds.Length);
			if(index == lastWoodRunstepsIndex)
				index = (++index>= woodRunstepsSounds.Length)?0:index;
			lastWoodRunstepsIndex = index;
			
			SoundManager.instance.PlayAudioClip(woodRunstepsSounds[index],cameraController.transform.position,1f,10,10,180,120);
		}
	}
	
	/// <summary>
	/// Wood running counterpart, using woodRunstepsRSounds.
	/// </summary>
	public void FootstepsRunRWood()
	{
		if (woodRunstepsRSounds.Length > 0)
		{	
			int index = UnityEngine.Random.Range(0,woodRunstepsRSounds.Length);
			if(index == lastWoodRunstepsRIndex)
				index = (++index>= woodRunstepsRSounds.Length)?0:index;
			lastWoodRunstepsRIndex = index;
			
			SoundManager.instance.PlayAudioClip(woodRunstepsRSounds[index],cameraController.transform.position,1f,10,10,180,120);
		}
	}
	
	//Leave Steps
	public void FootstepsRunLeaves()
	{
		// Leaves running step, reading leavesRunstepsSounds.
		if (leavesRunstepsSounds.Length > 0)
		{	
			int index = UnityEngine.Random.Range(0,leavesRunstepsSounds.Length);
			if(index == lastLeavesRunstepsIndex)
				index = (++index>= leavesRunstepsSounds.Length)?0:index;
			lastLeavesRunstepsIndex = index;
			
			SoundManager.instance.PlayAudioClip(leavesRunstepsSounds[index],cameraController.transform.position,1f,10,10,180,120);
		}
	}
	
	/// <summary>
	/// Leaves running counterpart; like every step method, it returns before touching SoundManager
	/// when its array is empty.
	/// </summary>
	public void FootstepsRunRLeaves()
	{
		if (leavesRunstepsRSounds.Length > 0)
		{	
			int index = UnityEngine.Random.Range(0,leavesRunstepsRSounds.Length);
			if(index == lastLeavesRunstepsRIndex)
				index = (++index>= leavesRunstepsRSounds.Length)?0:index;
			lastLeavesRunstepsRIndex = index;
			
			SoundManager.instance.PlayAudioClip(leavesRunstepsRSounds[index],cameraController.transform.position,1f,10,10,180,120);
		}
	}
	
	public float EarRing()
	{
		return 0f;
	}
}
