/*
 * Starts the ActivatableObject on the same object when something qualifying touches it, by
 * physical collision or by trigger entry depending on triggerType. Start hides any mesh renderer,
 * so the volume is invisible in play.
 */
using UnityEngine;

public class Trigger : MonoBehaviour
{
	public enum eTriggerType
	{
		Collide,
		Trigger
	}
	
	private ActivatableObject activatable;
	
	public eTriggerType triggerType = eTriggerType.Trigger;
	
	public bool isPlayerOnly;
	public bool isBossOnly;
	
	public bool isOnceOnly;
	
	// Use this for initialization
	void Start ()
	{
		MeshRenderer mr = GetComponent<MeshRenderer>();
		if(mr)
			mr.enabled = false;
		
		activatable = GetComponent<ActivatableObject>();
		
		if(!activatable)
		{
			Debug.LogError(transform.name + " is a Trigger but has no activatable object script! [Required]");
			enabled = false;
		}
	}
	
	void OnCollisionEnter (Collision other)
	{
		if(triggerType == eTriggerType.Collide)
		{
			// With neither filter set, any object counts; with a filter set, only objects carrying
			// the matching controller do.
			if((isPlayerOnly && other.gameObject.GetComponent<PlayerController>()) || 
				(isBossOnly && other.gameObject.GetComponent<BossController>()) || 
				(!isPlayerOnly && !isBossOnly))
			{
				activatable.StartActivate();
				// Only the collision path plays the activatable's AudioSource.
				if (activatable.GetComponent<AudioSource>())
				{
					activatable.audio.Play();
				}
				// Turning off this object's collider stops later collisions and trigger entries
				// from reaching it.
				if(isOnceOnly)
					collider.enabled = false;
			}
		}
	}
	
	void OnTriggerEnter (Collider other)
	{
		if(triggerType == eTriggerType.Trigger)
		{
			if((isPlayerOnly && other.GetComponent<PlayerController>()) ||
				(isBossOnly && other.GetComponent<BossController>()) ||
				(!isPlayerOnly && !isBossOnly))
			{
				activatable.StartActivate();
				if(isOnceOnly)
					collider.enabled = false;
			}
		}
	}
}
