/*
 * Plays the fat moko's legacy animations and sounds and blinks its eyes. Sounds are clip names
 * passed to SoundManager.instance, drawn from the arrays below so that an event does not play the
 * same entry twice in a row. Voice sounds play on the first AudioSource, the rolling loop on the
 * second; rolling in and out play as one shots at the moko's position.
 */
using UnityEngine;

/*
 * This script requires that sounds are used with my SoundManager script.
*/

//This class should be attached to a Fat Moko, beside its FatMokoController.
public class FatMokoAnimSound : MonoBehaviour
{
	private FatMokoController fatMokoController;
	private Animation fatMokoAnim;
	
	public Quaternion originalRot;	//Rotation at Start, the controller settles back to it
	
	public bool activating;
	public bool fatMokoFreezeOnActivate;
	
	//While set, Update keeps opening and closing the eyes (grumpy ones win)
	public bool blinkNow;
	public bool blinkGrumpyNow;
	
	public AudioSource[] audioArray;	//[0] voice, [1] rolling loop
	
	public AnimateTexture animateTexture;	//The eyes
	
	/// <summary>
	/// Clip names passed to SoundManager (sfx_FatMoko_Idle_*, _Angry_*, _Talk_*). An empty array
	/// skips the sound.
	/// </summary>
	public string[] idleSounds;
	public string[] angrySounds;
	public string[] talkSounds;
	
	private int lastIdleIndex;
	private int lastAngryIndex;
	private int lastTalkIndex;
	
	public float defBlendSlow = 0.5f;
	
	private bool rolling;	//From the first RollAnim of a push until RollingOut, so the roll starts once
	
	void Start ()
	{
		originalRot = transform.rotation;
		
		fatMokoController = GetComponent<FatMokoController>();
		fatMokoAnim = animation;
		audioArray = GetComponents<AudioSource>();
		animateTexture = GetComponentInChildren<AnimateTexture>();
		
		if(!fatMokoController)
		{
			Debug.LogError(name + " should be attached to a fat moko! [Required]");
		}
		
		if(audioArray.Length < 2)
		{
			Debug.LogError(name + " needs two AudioSources! [Required]");
		}
	}
	
	void Update ()
	{
		if((blinkNow || blinkGrumpyNow) && animateTexture && !animateTexture.isAnimating)
		{
			//Open eyes end on the last frame of the row, closed ones on the first
			bool eyesOpen = animateTexture.textureOffset.x > 0.4f;
			
			if(blinkGrumpyNow)
			{
				if(eyesOpen)
					fatMokoController.CloseEyesGrumpy();
				else
					fatMokoController.OpenEyesGrumpy();
			}
			else
			{
				if(eyesOpen)
					fatMokoController.CloseEyes();
				else
					fatMokoController.OpenEyes();
			}
		}
	}
	
	//Sleeping
	public void Idle()
	{
		rolling = false;
		CrossFade("idle");
		
		if(idleSounds.Length > 0)
		{
			SoundManager.instance.PlayClipLooping(idleSounds[Draw(idleSounds, ref lastIdleIndex)], audioArray[0], 0.5f, 10f, 1f, 5f, 128);
		}
	}
	
	//Breathing plays on its own layer, so cross-fading to it leaves the other clips playing
	public void Breathing(bool angry)
	{
		string anim = angry ? "breathingAngry" : "breathing";
		
		if(fatMokoAnim && fatMokoAnim[anim] != null)
		{
			fatMokoAnim[anim].layer = 1;
		}
		
		CrossFade(anim);
	}
	
	//Woken up by a push, then rolls
	public void Startled()
	{
		if(!rolling)
		{
			CrossFade("startled");
		}
	}
	
	public void RollAnim()
	{
		if(!rolling)
		{
			rolling = true;
			
			if(fatMokoAnim && fatMokoAnim["roll"] != null)
			{
				fatMokoAnim.PlayQueued("roll");
			}
		}
	}
	
	public void Grumble()
	{
		if(talkSounds.Length > 0)
		{
			SoundManager.instance.PlayClip(talkSounds[Draw(talkSounds, ref lastTalkIndex)], audioArray[0], 1f, 50f, 1f, 1f, 128);
		}
	}
	
	//Starts rolling; PlayerController stops the loop on audioArray[1]
	public void Rolling()
	{
		SoundManager.instance.PlayAudioClip("sfx_FatMoko_Rolling_In", transform.position, 1f, 50f, 5f);
		SoundManager.instance.PlayClipLooping("sfx_FatMoko_Rolling_Loop", audioArray[1], 1f, 50f, 1f, 5f, 128);
	}
	
	public void RollingOut()
	{
		rolling = false;
		SoundManager.instance.PlayAudioClip("sfx_FatMoko_Rolling_Out", transform.position, 1f, 50f, 5f);
		CrossFade("idle");
	}
	
	public void Angry()
	{
		if(angrySounds.Length > 0)
		{
			SoundManager.instance.PlayClip(angrySounds[Draw(angrySounds, ref lastAngryIndex)], audioArray[0], 1f, 50f, 1f, 1f, 128);
		}
	}
	
	//Gets up onto the plate he was rolled to
	public void StruggleUp()
	{
		CrossFade("struggleUp");
	}
	
	public void CloseEyes()
	{
		fatMokoController.CloseEyes();
	}
	
	public void CloseEyesGrumpy()
	{
		fatMokoController.CloseEyesGrumpy();
	}
	
	//Cross-fades to a clip if the moko has it
	private void CrossFade(string anim)
	{
		if(fatMokoAnim && fatMokoAnim[anim] != null)
		{
			fatMokoAnim.CrossFade(anim, defBlendSlow);
		}
	}
	
	// Integer Range excludes its upper bound; a draw equal to the last index moves up by one and
	// wraps to 0 past the end, as in MokoAnimSound.
	private int Draw(string[] sounds, ref int lastIndex)
	{
		int index = Random.Range(0, sounds.Length-1);
		
		if(index == lastIndex)
		{
			index = index + 1 >= sounds.Length ? 0 : index + 1;
		}
		
		lastIndex = index;
		return index;
	}
}
