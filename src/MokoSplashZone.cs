/*
 * Works like the scream zone, but a splash plays when either a MokoController or a
 * PlayerController enters, at the closest point of its bounds to the zone. Either one leaving
 * rearms it.
 */
using UnityEngine;

public class MokoSplashZone : MonoBehaviour 
{	
	public bool hideOnPlay;
	
	public string[] SplashSounds;
	
	Vector3 contactPoint;
	
	PlayerController player;
	MokoController moko;
	
	bool playOnce = true;
	
	int lastSplashIndex = 1;
		
	void Start() 
	{
		if (hideOnPlay)
		{
			renderer.enabled = false;
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		moko = other.GetComponent<MokoController>();
		player = other.GetComponent<PlayerController>();
		if (moko)
		{
			
			if (playOnce)
			{	
				contactPoint = other.ClosestPointOnBounds(transform.position);
				// Splash itself clears playOnce, so an object with both components splashes only
				// once. With no sounds set, the zone stays armed.
				Splash ();
			}
		
		}
		if (player)
		{	
			if (playOnce)
			{	
				contactPoint = other.ClosestPointOnBounds(transform.position);
				Splash ();
			}
		
		}
		
	}
	
	void OnTriggerExit(Collider other)
	{
		moko = other.GetComponent<MokoController>();
		player = other.GetComponent<PlayerController>();
		if (moko)
		{
		
			if (!playOnce)
			{
				playOnce = true;
			}		
		}
		if (player)
		{
		
			if (!playOnce)
			{
				playOnce = true;
			}		
		}
	}
	
	public void Splash()
	{
			int index;
		
			if (SplashSounds.Length > 0)
			{
				// This is the same repeat avoidance as the scream zone: a match with the last
				// index moves to the next one, wrapping past the end to 0.
				index = Random.Range(0, SplashSounds.Length - 1);
				if (index == lastSplashIndex)
				{
					index++;
					index = (index >= SplashSounds.Length) ? 0 : index;
				}
				
				lastSplashIndex = index;
				SoundManager.instance.PlayAudioClip(SplashSounds[index], contactPoint, 1.0f, 500, 300, 180, 128);
				playOnce = false;
			}		
	}
}
