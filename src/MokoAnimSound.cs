/*
 * Plays the creature's legacy animations and picks sounds for its events, passing clip names and
 * audio sources from the sibling MokoController to SoundManager.instance. Start caches the
 * controller, transform and Animation, and disables the component if the controller or Animation
 * is missing, so every other method assumes both are set. Idle, Walk, Run and Jump return early
 * while the controller's nyan flag is on. Most sound methods share one pattern: draw a random
 * index, shift it by one if it matches the index stored for that event last time, store it, then
 * play that entry.
 */
using UnityEngine;
using System.Collections;

/*
 * This script requires that sounds are used with my SoundManager script.
*/
		
//This class should be attached to a Moko. Allows animations to play sounds
public class MokoAnimSound : MonoBehaviour {
	
	private MokoController mokoController;
	private Transform mokoTransform;	//Cache some transforms to reduce GetComponent<Transform> calls
	
	/// <summary>
	/// Prefab that Death spawns under the moko, so it must be assigned before Death runs.
	/// </summary>
	public GameObject mokoFluff;
	
	private Animation mokoAnim;
	
	/// <summary>
	/// Clip names passed to SoundManager. An empty array makes its method skip the sound, but
	/// methods that also cross-fade still play their animation.
	/// </summary>
	public string[] bounceSounds;
	public string[] dirtBounceSounds;
	public string[] rockBounceSounds;
	public string[] woodBounceSounds;
	public string[] leavesBounceSounds;
	public string[] idleSounds;
	public string[] throwMokoSounds;
	public string[] activatingSounds;
	public string[] woodMachineSounds;
	public string[] deathSounds;
	public string[] returningSounds;
	public string[] followSounds;
	public string[] pickedUpSounds;
	public string[] snoreSounds;
	public string[] giggleSounds;
	public string[] bossChasingSounds;
	
	/// <summary>
	/// Each field holds the index played last time for its array. All start at 0, so the first draw
	/// for an event can already be moved off index 0.
	/// </summary>
	private int lastBounceIndex;
	private int lastDirtBounceIndex;
	private int lastRockBounceIndex;
	private int lastWoodBounceIndex;
	private int lastLeavesBounceIndex;
	private int lastThrowMokoIndex;
	private int lastReturningIndex;
	private int lastFollowIndex;
	private int lastPickedUpIndex;
	private int lastSnoreIndex;
	private int lastGiggleIndex;
	private int lastBossChasingIndex;
	
	/*
	 * Values for handling idle paused animation
	*/
	public float defBlendSlow = 0.5f;
	/// <summary>
	/// Only Jump uses the fast blend. Every other cross-fade uses defBlendSlow.
	/// </summary>
	public float defBlendFast = 0.1f;
	
	/// <summary>
	/// True from when an idle clip starts until PauseIdle finishes. Idle does nothing while it is
	/// set, so repeated calls do not restart the clip.
	/// </summary>
	private bool idling;
	public float idlePauseMax = 3f;
	public float idlePauseMin = 1.5f;
	
	void Start(){
		
		mokoController = GetComponent<MokoController>();
		mokoTransform = transform;
		
		if(!mokoController){
			Debug.LogError(name + " should be attached to a moko! [Required]");
			enabled = false;
			return;
		}
		
		
		// animation is Unity's legacy Animation shortcut on the component, and it is null when the
		// object has none.
		mokoAnim = animation;
		
		if(!mokoAnim){
			Debug.LogError(name + " has no animation! [Required]");
			enabled = false;
			return;
		}
	}
	
	public void BaseIdle(){
		
		mokoAnim.CrossFade("idle", defBlendSlow);
		idling = true;
		// BaseIdle skips the nyan check and does not test idling. It sets the flag directly, which
		// blocks Idle for one full length of the idle clip.
		StartCoroutine(PauseIdle(mokoAnim["idle"].length));
	}
	
	//Idle's a bit rough. The animation does a mid animation jump to starting position
	public void Idle(){

		//disable functionality when mokonyan
		if(mokoController.nyan){
			return;
		}
		
		if(!idling){
			// Integer Range excludes its maximum, so this yields 1, 2 or 3 and picks idle01,
			// idle02 or idle03. Clips with those names must exist on the Animation.
			int idleIndex = Random.Range(1,4);
			string anim = "idle0" + idleIndex;
			mokoAnim.CrossFade(anim, defBlendSlow);
			idling = true;
			// Float Range includes both ends. With the default pause range, a 2 s clip blocks Idle
			// for 3.5 to 5 s.
			StartCoroutine(PauseIdle(mokoAnim[anim].length + Random.Range(idlePauseMin, idlePauseMax)));
		}
	}
	
	IEnumerator PauseIdle(float pauseTime){
		
		yield return new WaitForSeconds(pauseTime);
		
		idling = false;
		
	}
	
	//Play walk animation
	public void Walk(){
		if(mokoController.nyan){
			return;
		}
		// Walk and Run share the walk clip and differ only in playback speed, 2 against 3. The
		// speed is set before the cross-fade, so the blend already uses it.
		mokoAnim["walk"].speed = 2f;
		mokoAnim.CrossFade("walk", defBlendSlow);
	}
	
	//Play walk but faster
	public void Run(){
		if(mokoController.nyan){
			return;
		}
		mokoAnim["walk"].speed = 3f;
		mokoAnim.CrossFade("walk", defBlendSlow);
	}
	
	//Play jump animation
	public void Jump(){
		if(mokoController.nyan){
			return;
		}
		mokoAnim.CrossFade("jump", defBlendFast);
	}
	
	//Stop animation immediately (this is not used in my example but would be useful if you are making a moko that doesn't have the capability to throw)
	public void Stop(){
				
		mokoAnim.Stop();
		
	}
	
	//Play sleep animation (not used in my example, but would be useful if you needed a moko to sleep)
	public void Sleep(){
		
		mokoAnim.CrossFade("sleep", defBlendSlow);
		
	}
	
	//Play thrown animation (this one is required)
	public float ThrowMoko(){
		
		if(throwMokoSounds.Length > 0){
			// Integer Range excludes its upper bound, so with 3 names the draw is 0 or 1. If the
			// draw equals the previous index it moves up by one and wraps to 0 past the end; for
			// example, a previous index of 1 and a draw of 1 give 2.
			int index = Random.Range(0, throwMokoSounds.Length-1);
	
			if(index == lastThrowMokoIndex){
				index = index + 1 >= throwMokoSounds.Length ? 0 : index + 1;
			}
	
			lastThrowMokoIndex = index;
			SoundManager.instance.PlayClip(throwMokoSounds[index], mokoController.audioArray[2], 1f, 5f, 1f, 1f, 128);
		}
		
		// The thrown clip plays even when no throw sound is configured.
		mokoAnim.CrossFade("thrown", defBlendSlow);
		// Always returns 0f, as do GiggleMoko, Activating, Death and BossChasing.
		return 0f;
	}
	
	public float GiggleMoko(){
		
		if(giggleSounds.Length > 0){
			int index = Random.Range(0, giggleSounds.Length-1);
			
			if(index == lastGiggleIndex){
				index = index + 1 >= giggleSounds.Length ? 0 : index + 1;
			}
			
			lastGiggleIndex = index;
			SoundManager.instance.PlayClip(giggleSounds[index], mokoController.audioArray[0], 1f, 5f, 1f, 1f, 128);
		}
		
		// Giggling cross-fades to the same thrown clip that ThrowMoko uses.
		mokoAnim.CrossFade("thrown", defBlendSlow);
		return 0f;
	}
	
	public float Activating(){
		
		// Starts two looping sounds on different entries of the controller's audioArray. Nothing
		// in this class stops them.
		SoundManager.instance.PlayClipLooping("sfx_Asset_WoodMachine_01_Loop", mokoController.audioArray[0], 0.1f, 15f, 1f, 1f, 128);	
		SoundManager.instance.PlayClipLooping("sfx_Moko_Activating", mokoController.audioArray[2], 1f, 10f, 1f, 5f, 128);		
		
		return 0f;
	}
	
	public float Death(){
		
		SoundManager.instance.PlayClip("sfx_Moko_Vox_Medium_15", mokoController.audioArray[2], 1f, 500f, 1f, 1f, 128);
		SoundManager.instance.PlayClip("sfx_Asset_Pop", mokoController.audioArray[0], 1f, 500f, 1f, 50f, 127, 180);

		// The fluff spawns 0.1 units below the controller's position, using the controller's
		// rotation. The moko object itself is not removed here.
		Instantiate(mokoFluff, mokoController.transform.position - new Vector3(0, 0.1f, 0), mokoController.transform.rotation);		
		return 0f;
	}	
	
	public float BossChasing(){
		
		if(bossChasingSounds.Length > 0){
			int index = Random.Range(0, bossChasingSounds.Length-1);
			
			if(index == lastBossChasingIndex){
				index = index + 1 >= bossChasingSounds.Length ? 0 : index + 1;
			}
			
			lastBossChasingIndex = index;
			SoundManager.instance.PlayClip(bossChasingSounds[index], mokoController.audioArray[0], 1f, 5f, 1f, 1f, 128);
		}
		
		// BossChasing also reuses the thrown clip after its sound.
		mokoAnim.CrossFade("thrown", defBlendSlow);
		return 0f;
	}
	
	//Play returning sound (this one is required)
	public void Returning(){
		
		if(returningSounds.Length > 0){
			// The same repeat-avoiding draw is used as in ThrowMoko, but the sound plays on
			// audioArray entry 1.
			int index = Random.Range(0, returningSounds.Length-1);
	
			if(index == lastReturningIndex){
				index = index + 1 >= returningSounds.Length ? 0 : index + 1;
			}
	
			lastReturningIndex = index;
			SoundManager.instance.PlayClip(returningSounds[index], mokoController.audioArray[1], 1f, 50f, 1f, 1f, 128);
		}
		
	}	
	
	public void Follow(){
		if(followSounds.Length > 0){
			int index = Random.Range(0, followSounds.Length-1);
	
			if(index == lastFollowIndex){
				index = index + 1 >= followSounds.Length ? 0 : index + 1;
			}
	
			lastFollowIndex = index;
			SoundManager.instance.PlayClip(followSounds[index], mokoController.audioArray[1], 1f, 50f, 1f, 1f, 128);
		}
	}
	
	/// <summary>
	/// Plays one fixed clip on the same audioArray entry as returning, follow and pickup, with no
	/// repeat avoidance.
	/// </summary>
	public void mokoPhew(){	
		SoundManager.instance.PlayClip("sfx_Moko_Acquired_03", mokoController.audioArray[1], 1f, 50f, 1f, 1f, 128);
	}
	
	public void PickedUp(){
		if(pickedUpSounds.Length > 0){
			int index = Random.Range(0, pickedUpSounds.Length-1);
	
			if(index == lastPickedUpIndex){
				index = index + 1 >= pickedUpSounds.Length ? 0 : index + 1;
			}
	
			lastPickedUpIndex = index;
			SoundManager.instance.PlayClip(pickedUpSounds[index], mokoController.audioArray[1], 1f, 50f, 1f, 1f, 128);

				
		}
		
	}	
	
	//Play snoring sound (this one is required)
	public void Snore(){
		
		if(snoreSounds.Length > 0){
			int index = Random.Range(0, snoreSounds.Length-1);
	
			if(index == lastSnoreIndex){
				index = index + 1 >= snoreSounds.Length ? 0 : index + 1;
			}
	
			lastSnoreIndex = index;
			// Snoring is the only random sound started with PlayClipLooping.
			SoundManager.instance.PlayClipLooping(snoreSounds[index], mokoController.audioArray[1], 0.1f, 10f, 1f, 5f, 126);

		}
		
	}
	
	/*
	 * Any of these other unity sound methods should just be used for random sounds that will play moko animation
	 * These methods will be called directly from the animation window by placing calls to the methods on the timeline
	*/
	public void Bounce(){
		if(bounceSounds.Length > 0){
			// Bounce picks and stores an index like the other handlers, so its lastBounceIndex
			// still advances on each call.
			int index = Random.Range(0, bounceSounds.Length-1);
	
			if(index == lastBounceIndex){
				index = index + 1 >= bounceSounds.Length ? 0 : index + 1;
			}
	
			lastBounceIndex = index;
			SoundManager.instance.PlayClip(bounceSounds[index], mokoController.audioArray[2], 1f, 5f, 1f, 1f, 128);
		}
	}
	
	public void DirtBounce(){
		if(dirtBounceSounds.Length > 0){
			int index = Random.Range(0, dirtBounceSounds.Length-1);
	
			if(index == lastDirtBounceIndex){
				index = index + 1 >= dirtBounceSounds.Length ? 0 : index + 1;
			}
	
			lastDirtBounceIndex = index;
			// Surface bounces play at the cached transform's position through PlayAudioClip,
			// instead of on one of the controller's audio sources. The dirt, rock, wood and leaves
			// handlers differ only in which array and index field they use.
			SoundManager.instance.PlayAudioClip(dirtBounceSounds[index], mokoTransform.position, 1f, 100f, 100f);
		}
	}
	
	public void RockBounce(){
		if(rockBounceSounds.Length > 0){
			int index = Random.Range(0, rockBounceSounds.Length-1);
	
			if(index == lastRockBounceIndex){
				index = index + 1 >= rockBounceSounds.Length ? 0 : index + 1;
			}
	
			lastRockBounceIndex = index;
			SoundManager.instance.PlayAudioClip(rockBounceSounds[index], mokoTransform.position, 1f, 100f, 100f);
		}
	}
	
	public void WoodBounce(){
		if(woodBounceSounds.Length > 0){
			int index = Random.Range(0, woodBounceSounds.Length-1);
	
			if(index == lastWoodBounceIndex){
				index = index + 1 >= woodBounceSounds.Length ? 0 : index + 1;
			}
	
			lastWoodBounceIndex = index;
			SoundManager.instance.PlayAudioClip(woodBounceSounds[index], mokoTransform.position, 1f, 100f, 100f);
		}
	}
	
	public void LeavesBounce(){
		if(leavesBounceSounds.Length > 0){
			int index = Random.Range(0, leavesBounceSounds.Length-1);
	
			if(index == lastLeavesBounceIndex){
				index = index + 1 >= leavesBounceSounds.Length ? 0 : index + 1;
			}
	
			lastLeavesBounceIndex = index;
			SoundManager.instance.PlayAudioClip(leavesBounceSounds[index], mokoTransform.position, 1f, 100f, 100f);
		}
	}
}
