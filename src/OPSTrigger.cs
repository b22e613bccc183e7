/*
 * Decides when the OPSSource on the same object plays, according to triggerType. Spawned plays it
 * at Start, and Activated leaves playback to StartActivate, StopActivate and ReverseActivate.
 * Collide and TriggerCollide disable the source and instead spawn a copy on a new collisionMarker
 * instance at each hit, which starts at once and is destroyed when its cycle ends. Start checks
 * the required collider, marker, source and destroyOnEnd setting, and disables this component if
 * one is missing.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class OPSTrigger : MonoBehaviour 
{
	public enum eTriggerTypeOptions
	{
		Spawned,
		Collide,
		TriggerCollide,
		Activated,
		SpawnCopy
	}
	
	/// <summary>
	/// The impact magnitude is divided by this to get the range bonus: a magnitude of 20 adds 2 to
	/// both peak ranges.
	/// </summary>
	private const float IMPACT_SOUND_SIZE_DIVIDER = 10.0f;//In ref. to UnityEngine.Collider

	public 	 eTriggerTypeOptions 	triggerType;
	private  OPSSource mySource;
	public	 GameObject 			collisionMarker; 
	
	public bool isPlayerOnly;
	
	
	void Start () 
	{
		mySource = gameObject.GetComponent<OPSSource>();
		
		if(mySource && triggerType == eTriggerTypeOptions.Spawned)
		{
			mySource.StartAnimation();
		}
		else if(mySource && (triggerType == eTriggerTypeOptions.Collide || triggerType == eTriggerTypeOptions.TriggerCollide))
		{
			// The source's own Update stops; the spawned copies make the sound instead.
			mySource.enabled = false;
			
			if(!gameObject.collider)
			{
				Debug.LogError(transform.name + " has a collide Trigger but has no COLLIDER! [Required]");
				enabled = false;
			}
			
			if(!collisionMarker)
			{
				Debug.LogError(transform.name + " has a collide Trigger but has no COLLISION MARKER! [Required]");;
				enabled = false;
			}
		}
		else if(mySource && triggerType == eTriggerTypeOptions.Activated)
		{
			mySource.enabled = false;
		}
		else if(!mySource)
		{
			Debug.LogError(transform.name + " has a Trigger but has no OPS SOURCE! [Required]");
			enabled = false;
		}
		
		if(mySource && (triggerType == eTriggerTypeOptions.Collide || triggerType == eTriggerTypeOptions.TriggerCollide))
		{
			// Copies inherit destroyOnEnd through CopyTo, so without it every hit would leave a
			// copy behind.
			if(!mySource.destroyOnEnd)
			{
				Debug.LogError(transform.name + "'s OPS Trigger is set to collision but NOT set to 'Destroy On End'! [Required]");
				enabled = false;
			}
		}
	}
	
	public void StartActivate()
	{
		if(triggerType == eTriggerTypeOptions.Activated)
		{
			mySource.StartAnimation();
		}
	}
	
	public void StopActivate()
	{
		if(triggerType == eTriggerTypeOptions.Activated)
		{
			mySource.StopAnimation();
		}
	}
	
	public void ReverseActivate()
	{
		if(triggerType == eTriggerTypeOptions.Activated)
		{
			mySource.ReverseAnimation();
		}
	}
	
	public OPSSource SpawnCopy(Vector3 location)
	{
		// Works for any trigger type and needs collisionMarker to be set.
		GameObject instance = Instantiate(collisionMarker,location,Quaternion.identity) as GameObject;
		
		OPSSource source = instance.AddComponent<OPSSource>();
		
		OPSSource parentSrc = gameObject.GetComponent<OPSSource>();
		
		parentSrc.CopyTo(source);
		
		source.StartAnimation();
		
		return source;
	}
  
	void OnCollisionEnter(Collision collision)
	{
		if(triggerType == eTriggerTypeOptions.Collide)
		{
			OPSSource source = gameObject.GetComponent<OPSSource>();
			
			// A source with isEnabled false spawns nothing.
			if(source.isEnabled)
			{
				// Placed at the first contact point.
				GameObject instance = Instantiate(collisionMarker,collision.contacts[0].point,Quaternion.identity) as GameObject;
				
				OPSSource s = instance.AddComponent<OPSSource>();
				
				source.CopyTo (s);
				
				//We want a little more impact based on velocity of impact
				s.peakSoundRangeMin += collision.impactForceSum.magnitude/IMPACT_SOUND_SIZE_DIVIDER;
				s.peakSoundRangeMax += collision.impactForceSum.magnitude/IMPACT_SOUND_SIZE_DIVIDER;
				
				s.StartAnimation();
			}
		}
	}
	
	void OnTriggerEnter(Collider collider)
	{
		// With isPlayerOnly set, colliders that have no PlayerController are ignored.
		if(isPlayerOnly  && collider.gameObject.GetComponent<PlayerController>() == null)
		{
			return;	
		}
		if(triggerType == eTriggerTypeOptions.TriggerCollide)
		{			
			OPSSource source = gameObject.GetComponent<OPSSource>();
			
			if(source.isEnabled)
			{
				// Placed at the entering collider's position, since trigger events carry no
				// contact point.
				GameObject instance = Instantiate(collisionMarker,collider.transform.position,Quaternion.identity) as GameObject;
			
				OPSSource s = instance.AddComponent<OPSSource>();
			
				source.CopyTo (s);
				
				s.StartAnimation();
			}
		}
	}
}
