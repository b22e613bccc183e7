/*
 * Plays the boss's animations and sounds for BossController's states. Animation methods cross-fade
 * clips and return a clip length, or 0, so the caller knows how long to wait. Sound methods choose
 * a random clip name from inspector arrays and play it through SoundManager at the boss position.
 * The last index per array keeps the same clip from playing twice in a row. Start must run first,
 * because it caches the Animation and assigns layers.
 */
using UnityEngine;

public class BossAnimSound : MonoBehaviour {
	
	private BossController bossController;
	private Animation bossAnim;
	
	public string[] roarSounds;
	public string[] sniffSounds;
	public string[] growlSounds;
	public string[] swipeSounds;
	public string[] footStepsSounds;
	public string[] biteHitSounds;
	public string[] biteMissSounds;
	public string[] eatingSounds;
	
	private int lastRoarIndex;
	private int lastSniffIndex;
	private int lastGrowlIndex;
	private int lastSwipeIndex;
	private int lastFootStepsIndex;
	private int lastEatingIndex;
	
	public float defBlendFast = 0.1f;
	public float defBlendSlow = 0.5f;
	
	void Start () {
		bossController = GetComponent<BossController>();
		// Needs a BossController on this object, and uses that controller's Animation component.
		bossAnim = bossController.animation;
		
		
		// These clips sit above Unity's default layer 0, so they play over the lower-body loops
		// that the other methods cross-fade.
		bossAnim["AttackBite"].layer = 2;
		bossAnim["BiteMiss"].layer = 2;
		bossAnim["Hrmph"].layer = 2;
		bossAnim["IdleLookAround"].layer = 3;
		bossAnim["RoarHead"].layer = 2;
	}
	
	
	
	//------------------------- animations -----------
	public float Idle()
	{
		// Idle Lower Body Anims
		bossAnim.CrossFade("IdleBreathing", defBlendSlow);
		
		// Looping states return 0, so there is no length for the caller to wait on.
		return 0;
	}
	
	public float Walking()
	{
		bossAnim.CrossFade("WalkRoam_ev", defBlendSlow);
		return 0;
	}
	
	public float Chasing()
	{
		bossAnim.CrossFade("HeavyRun_ev", defBlendSlow);
		return 0;
	}
	
	public float TurnLeft()
	{
		bossAnim.CrossFade("TurnLeft_ev", defBlendSlow);
		return 0;
	}
	public float TurnRight()
	{
		bossAnim.CrossFade("TurnRight_ev", defBlendSlow);
		return 0;
	}
	
	//bite attack
	public float Attacking()
	{
		// The integer Range excludes its maximum, so the clip name ends in a digit from 1 to 4.
		int rand = Random.Range(1,5);
		string index = rand.ToString();
		// play sound
		SoundManager.instance.PlayClip( "sfx_Boss01_BiteHit0" + index, 
				bossController.audioArray[1], 1f, 1f, 1f, 1f, 
				128, 0);
		 
		bossAnim.CrossFade("AttackBite", defBlendFast);
		
		// The bite length lets the caller time the end of the attack.
		return bossAnim.GetClip("AttackBite").length;
	}
	
	public float BiteMiss()
	{
		// play sound
		int rand = Random.Range(1,5);
		string index = rand.ToString();
		SoundManager.instance.PlayClip( "sfx_Boss01_BiteMiss0" + index, 
				bossController.audioArray[1], 1f, 1f, 1f, 1f, 
				128, 0);
		
		bossAnim.CrossFade("BiteMiss", defBlendFast);
		
		return bossAnim.GetClip("BiteMiss").length;
	}
	
	public float EatingBite()
	{
		// PlayQueued starts the bite only after the current animation finishes, instead of
		// blending into it.
		bossAnim.PlayQueued("AttackBite");
		
		return bossAnim.GetClip("AttackBite").length;
	}
	public float EatingSound()
	{
		// play sound
		if (eatingSounds.Length > 0){
			int index = Random.Range(0, eatingSounds.Length-1);
			// This avoids an immediate repeat: with 3 clips, a last index of 1 and a pick of 1,
			// the index becomes 2. A pick at the end of the array wraps to 0.
			if (index == lastEatingIndex){
				if(++index >= eatingSounds.Length){
					index = 0;
				}
			}
			lastEatingIndex = index;
			SoundManager.instance.PlayAudioClip( eatingSounds[index], 
				transform.position, 1f, 50f, 50f, 
				0, 128);
		}
		
		return 0;
		
	}
	
	
	

	public float Roar()
	{
		bossAnim.CrossFade("Roar", defBlendFast);
		// Roar plays on the body while RoarHead plays on layer 2, so both run together.
		bossAnim.CrossFade("RoarHead", defBlendFast);
		return bossAnim.GetClip("Roar").length;
	}
	
	public float Hrmph()
	{
		// Idle resets the lower body first, so Hrmph on layer 2 plays over breathing.
		Idle();
		bossAnim.CrossFade("Hrmph", defBlendFast);
		return bossAnim.GetClip("Hrmph").length;
	}
	
	public float IdleLookAround()
	{
		// Returns the clip length without playing the clip.
		return bossAnim.GetClip("IdleLookAround").length;
	}
	
	//------ sounds ---------
	public float RoarSounds()
	{
		// play sound
		if (roarSounds.Length > 0){
			// Uses the same no-repeat selection as EatingSound.
			int index = Random.Range(0, roarSounds.Length-1);
			if (index == lastRoarIndex){
				if(++index >= roarSounds.Length){
					index = 0;
				}
			}
			lastRoarIndex = index;
			SoundManager.instance.PlayAudioClip( roarSounds[index], 
				transform.position, 1f, 50f, 50f, 
				0, 128);
		}
		
		return 0;
	}
	
	public float Sniff()
	{
		// play sound
		
		if (sniffSounds.Length > 0){
			int index = Random.Range(0, sniffSounds.Length-1);
			if (index == lastSniffIndex){
				if(++index >= sniffSounds.Length){
					index = 0;
				}
			}
			lastSniffIndex = index;
			SoundManager.instance.PlayAudioClip( sniffSounds[index], 
				transform.position, 1f, 50f, 50f, 
				0, 128);
		}
		
		return 0;
	}
	
	public float Growl()
	{
		// play sound
		if (growlSounds.Length > 0){
			int index = Random.Range(0, growlSounds.Length-1);
			if (index == lastGrowlIndex){
				if(++index >= growlSounds.Length){
					index = 0;
				}
			}
			lastGrowlIndex = index;
			SoundManager.instance.PlayAudioClip( growlSounds[index], 
				transform.position, 1f, 50f, 50f, 
				0, 128);
		}
		return 0;
	}
	
	public void Swipe()
	{
		// play sound
		if (swipeSounds.Length > 0){
			int index = Random.Range(0, swipeSounds.Length-1);
			if (index == lastSwipeIndex){
				if(++index >= swipeSounds.Length){
					index = 0;
				}
			}
			lastSwipeIndex = index;
			SoundManager.instance.PlayAudioClip( swipeSounds[index], 
				transform.position, 1f, 50f, 50f, 
				0, 128);
		}
	}
	
	public void FootStep()
	{
		// play sound
		if (footStepsSounds.Length > 0){
			int index = Random.Range(0, footStepsSounds.Length-1);
			if (index == lastFootStepsIndex){
				if(++index >= footStepsSounds.Length){
					index = 0;
				}
			}
			lastFootStepsIndex = index;
			SoundManager.instance.PlayAudioClip( footStepsSounds[index], 
				transform.position, 1f, 50f, 50f, 
				0, 128);
		}
	}
	
	//---------- combos for state ------
	public float Alerted()
	{
		// Alerted and Seeking differ from the other states only by a sniff sound.
		Sniff();
		return 0;
	}
	
	public float Seeking()
	{
		Sniff();
		return 0;
	}
	
	public float Breathing()
	{
		// Breathing loops on audioArray[0], while the bite sounds use audioArray[1].
		SoundManager.instance.PlayClipLooping( "sfx_Boss01_BreathingHeavy", 
				bossController.audioArray[0], 1f, 25f, 1f, 1f, 
				128, 0);
		return 0;
	}
}
