/*
 * Plays varied player sounds on request. Each public method picks a clip name from its own
 * inspector-filled string array and avoids repeating the clip it picked last time. It then hands
 * the name to SoundManager.instance together with one of the AudioSources held by the
 * PlayerController on the same object. Landing sounds use source 1, the looping breaths use source
 * 0, voice sounds use source 2 and the ear ring uses source 3, so the order of AudioSource
 * components on the object decides which source each sound uses.
 */
using UnityEngine;

public class PlayerAnimSound : MonoBehaviour
{
    /// <summary>
    /// Every sound method reads audioArray through this reference, and PlayerController fills that
    /// array from GetComponents&lt;AudioSource&gt;() in its own Start.
    /// </summary>
    private PlayerController playerController;
    
    //ARRAYS FOR SOUNDS
    public string[] jumpDirtSounds;
    public string[] jumpRockSounds;
    public string[] jumpWoodSounds;
    public string[] jumpLeavesSounds;
    public string[] breathingSounds;
    public string[] breathingHeavySounds;
    public string[] breathingJumpExhaleSounds;
    public string[] breathingPantSounds;
    public string[] playerDamagedSounds;
    public string[] playerDeathSounds;
    public string[] gaspSounds;
    public string[] playerRollFatSounds;
    public string[] throwMokoSounds;

    //PRIVATE INTS
    private int lastJumpDirtIndex;
    private int lastJumpRockIndex;
    private int lastJumpWoodIndex;
    private int lastJumpLeavesIndex;
	private int lastBreathingIndex;
    private int lastBreathingHeavyIndex;
	private int lastBreathingJumpExhaleIndex;
	private int lastBreathingPantIndex;
	private int lastPlayerDamagedIndex;
	private int lastPlayerDeathIndex;
	private int lastGaspIndex;
	private int lastPlayerRollFatIndex;
	private int lastThrowMokoIndex;

    void Start () {
        // The sound methods work only after this has run; PlayerController makes its first
        // Breathing call from Update, after the Start calls of the first frame.
        playerController = GetComponent<PlayerController>();
    }

	// Update is called once per frame
	void Update () {
		
	}
    
    //ANIMATION EVENTS
    public void Jump()
    {
        // An empty array plays nothing.
        if(jumpDirtSounds.Length>0)
        {
            //select random clip
            int ranInt = Random.Range(0,jumpDirtSounds.Length - 1);
            //ensure random clip is not identicle to last iteration
            if(ranInt == lastJumpDirtIndex)
            {
                // Unity's integer Random.Range excludes its maximum, so the draw above lies
                // between 0 and Length-2. A draw equal to the last index moves up one and wraps to
                // 0 past the end. With three clips and last index 1, a draw of 1 becomes 2. With
                // one clip, the draw is 0, matches, becomes 1 and wraps back to 0, so that single
                // clip still plays.
                if(++ranInt>=jumpDirtSounds.Length)
					ranInt=0;
            }
            
            lastJumpDirtIndex = ranInt;
            // PlayerController calls this on landing on dirt, or on ground that has no
            // MaterialType.
            SoundManager.instance.PlayClip(jumpDirtSounds[ranInt],playerController.audioArray[1],1f,1f,1f,1f,128,0);
        }
    }

    /// <summary>
    /// JumpRock, JumpWood and JumpLeaves repeat Jump's selection over their own arrays and last
    /// indexes, all on source 1.
    /// </summary>
    public void JumpRock()
    {
        if(jumpRockSounds.Length>0)
        {
            //select random clip
            int ranInt = Random.Range(0,jumpRockSounds.Length - 1);
            //ensure random clip is not identicle to last iteration
            if(ranInt == lastJumpRockIndex)
            {
                if(++ranInt>=jumpRockSounds.Length)
					ranInt=0;
            }
            
            lastJumpRockIndex = ranInt;
            SoundManager.instance.PlayClip(jumpRockSounds[ranInt],playerController.audioArray[1],1f,1f,1f,1f,128,0);
        }
    }

    public void JumpWood()
    {
        if(jumpWoodSounds.Length>0)
        {
            //select random clip
            int ranInt = Random.Range(0,jumpWoodSounds.Length - 1);
            //ensure random clip is not identicle to last iteration
            if(ranInt == lastJumpWoodIndex)
            {
                if(++ranInt>=jumpWoodSounds.Length)
					ranInt=0;
            }
            
            lastJumpWoodIndex = ranInt;
            SoundManager.instance.PlayClip(jumpWoodSounds[ranInt],playerController.audioArray[1],1f,1f,1f,1f,128,0);
        }
    }
    public void JumpLeaves()
    {
        if(jumpLeavesSounds.Length>0)
        {
            //select random clip
            int ranInt = Random.Range(0,jumpLeavesSounds.Length - 1);
            //ensure random clip is not identicle to last iteration
            if(ranInt == lastJumpLeavesIndex)
            {
                if(++ranInt>=jumpLeavesSounds.Length)
					ranInt=0;
            }
            
            lastJumpLeavesIndex = ranInt;
            SoundManager.instance.PlayClip(jumpLeavesSounds[ranInt],playerController.audioArray[1],1f,1f,1f,1f,128,0);
        }
    }
    
	/// <summary>
	/// Loops on source 0, which BreathingHeavy also uses. PlayerController calls it once on its
	/// first Update and again whenever sprinting stops.
	/// </summary>
	public void Breathing()
	{
		if(breathingSounds.Length>0)
		{
			//select random clip
			int ranInt = Random.Range(0,breathingSounds.Length - 1);
			//ensure random clip is not identicle to last iteration
			if(ranInt == lastBreathingIndex)
			{
				if(++ranInt>=breathingSounds.Length)
					ranInt=0;
			}
			
			lastBreathingIndex = ranInt;
			SoundManager.instance.PlayClipLooping(breathingSounds[ranInt],playerController.audioArray[0],0.3f,15f,1f,15f,125,0);
		}
	}

	/// <summary>
	/// Same looping call on source 0 as Breathing, with 0.7 instead of 0.3 as the third argument;
	/// PlayerController reaches it through its delayed BreathingHeavy coroutine.
	/// </summary>
	public void BreathingHeavy()
	{
		if(breathingHeavySounds.Length>0)
		{
			//select random clip
			int ranInt = Random.Range(0,breathingHeavySounds.Length - 1);
			//ensure random clip is not identicle to last iteration
			if(ranInt == lastBreathingHeavyIndex)
			{
				if(++ranInt>=breathingHeavySounds.Length)
					ranInt=0;
			}
			
			lastBreathingHeavyIndex = ranInt;
			SoundManager.instance.PlayClipLooping(breathingHeavySounds[ranInt],playerController.audioArray[0],0.7f,15f,1f,15f,125,0);
		}
	}
	
	/// <summary>
	/// One-shot on source 2, the source shared by the pant, damage, death, gasp, roll and throw
	/// sounds. PlayerController plays it on landing after at least maxVolumeJumpTime in the air.
	/// </summary>
	public void BreathingJumpExhale()
	{
		if(breathingJumpExhaleSounds.Length>0)
		{
			//select random clip
			int ranInt = Random.Range(0,breathingJumpExhaleSounds.Length - 1);
			//ensure random clip is not identicle to last iteration
			if(ranInt == lastBreathingJumpExhaleIndex)
			{
				if(++ranInt>=breathingJumpExhaleSounds.Length)
					ranInt=0;
			}
			
			lastBreathingJumpExhaleIndex = ranInt;
			SoundManager.instance.PlayClip(breathingJumpExhaleSounds[ranInt],playerController.audioArray[2],1f,15f,1f,15f,125,0);
		}
	}
	
	public void BreathingPant()
	{
		if(breathingPantSounds.Length>0)
		{
			//select random clip
			int ranInt = Random.Range(0,breathingPantSounds.Length - 1);
			//ensure random clip is not identicle to last iteration
			if(ranInt == lastBreathingPantIndex)
			{
				if(++ranInt>=breathingPantSounds.Length)
					ranInt=0;
			}
			
			lastBreathingPantIndex = ranInt;
			SoundManager.instance.PlayClip(breathingPantSounds[ranInt],playerController.audioArray[2],1f,15f,1f,15f,125,0);
		}
	}
	
	/// <summary>
	/// PlayerController plays this hurtSoundDelay seconds after a hit that leaves the player alive.
	/// </summary>
	public void PlayerDamaged()
	{
		if(playerDamagedSounds.Length>0)
		{
			//select random clip
			int ranInt = Random.Range(0,playerDamagedSounds.Length - 1);
			//ensure random clip is not identicle to last iteration
			if(ranInt == lastPlayerDamagedIndex)
			{
				if(++ranInt>=playerDamagedSounds.Length)
					ranInt=0;
			}
			
			lastPlayerDamagedIndex = ranInt;
			SoundManager.instance.PlayClip(playerDamagedSounds[ranInt],playerController.audioArray[2],1f,15f,1f,15f,125,0);
		}
	}
	
	/// <summary>
	/// PlayerController plays this hurtSoundDelay seconds after a fatal hit.
	/// </summary>
	public void PlayerDeath()
	{
		if(playerDeathSounds.Length>0)
		{
			//select random clip
			int ranInt = Random.Range(0,playerDeathSounds.Length - 1);
			//ensure random clip is not identicle to last iteration
			if(ranInt == lastPlayerDeathIndex)
			{
				if(++ranInt>=playerDeathSounds.Length)
					ranInt=0;
			}
			
			lastPlayerDeathIndex = ranInt;
			SoundManager.instance.PlayClip(playerDeathSounds[ranInt],playerController.audioArray[2],1f,15f,1f,15f,125,0);
		}
	}
	
	public void Gasp()
	{
		if(gaspSounds.Length>0)
		{
			//select random clip
			int ranInt = Random.Range(0,gaspSounds.Length - 1);
			//ensure random clip is not identicle to last iteration
			if(ranInt == lastGaspIndex)
			{
				if(++ranInt>=gaspSounds.Length)
					ranInt=0;
			}
			
			lastGaspIndex = ranInt;
			SoundManager.instance.PlayClip(gaspSounds[ranInt],playerController.audioArray[2],1f,15f,1f,15f,125,0);
		}
	}
	
	public void PlayerRollFat()
	{
		if(playerRollFatSounds.Length>0)
		{
			//select random clip
			int ranInt = Random.Range(0,playerRollFatSounds.Length - 1);
			//ensure random clip is not identicle to last iteration
			if(ranInt == lastPlayerRollFatIndex)
			{
				if(++ranInt>=playerRollFatSounds.Length)
					ranInt=0;
			}
			
			lastPlayerRollFatIndex = ranInt;
			SoundManager.instance.PlayClip(playerRollFatSounds[ranInt],playerController.audioArray[2],1f,15f,1f,15f,125,0);
		}
	}
	
	public void ThrowMoko()
	{
		if(throwMokoSounds.Length>0)
		{
			//select random clip
			int ranInt = Random.Range(0,throwMokoSounds.Length - 1);
			//ensure random clip is not identicle to last iteration
			if(ranInt == lastThrowMokoIndex)
			{
				if(++ranInt>=throwMokoSounds.Length)
					ranInt=0;
			}
			
			lastThrowMokoIndex = ranInt;
			SoundManager.instance.PlayClip(throwMokoSounds[ranInt],playerController.audioArray[2],1f,15f,1f,15f,125,0);
		}
	}

	/// <summary>
	/// Plays one fixed clip on source 3 with no random choice and always returns 0. TakeDamage
	/// calls it at once on death and ignores the result.
	/// </summary>
	public float EarRing()
	{
		SoundManager.instance.PlayClip("sfx_Al_EarRing",playerController.audioArray[3],1f,15f,1f,15f,125,0);
		return 0f;
	}
}
