using UnityEngine;

//Something the player turns on: a door, a bridge, a machine. It plays its animation forward when
//activated and backward when deactivated, and starts or reverses the sounds of its OPS triggers.
public class ActivatableObject : MonoBehaviour
{
	public GameObject mokoPosition;		//Where a moko sits to power this, none if it needs no moko
	public GameObject mokoActivating;	//The moko powering it
	
	public PuzzleTracker puzzleTracker;	//Plays a stinger the first time this is activated
	public float stingerDelay;
	
	private bool activated;
	private bool stingerPlayed;
	
	public bool isActivated()
	{
		return activated;
	}
	
	public void StartActivate()
	{
		if(activated)
		{
			return;
		}
		
		activated = true;
		
		if(puzzleTracker && !stingerPlayed)
		{
			stingerPlayed = true;
			puzzleTracker.PlayStinger(stingerDelay);
		}
		
		PlayAnimation(1f);
		
		foreach(OPSTrigger trigger in GetComponentsInChildren<OPSTrigger>())
		{
			trigger.StartActivate();
		}
	}
	
	public void Deactivate()
	{
		if(!activated)
		{
			return;
		}
		
		activated = false;
		
		PlayAnimation(-1f);
		
		foreach(OPSTrigger trigger in GetComponentsInChildren<OPSTrigger>())
		{
			trigger.ReverseActivate();
		}
	}
	
	//Plays the animation from where it stands, forward (1) or backward (-1)
	private void PlayAnimation(float speed)
	{
		Animation anim = animation;
		
		if(!anim)
		{
			return;
		}
		
		bool playing = anim.isPlaying;
		
		foreach(AnimationState state in anim)
		{
			//A finished forward play stands at its end
			if(speed < 0f && !playing)
			{
				state.time = state.length;
			}
			
			state.speed = speed;
		}
		
		anim.Play();
	}
}
