using UnityEngine;

//A place the player comes back to. Touching it makes it the player's current checkpoint.
public class Checkpoint : MonoBehaviour
{
	void OnTriggerEnter (Collider other)
	{
		if(other.GetComponent<PlayerController>())
		{
			CheckpointTracker tracker = other.GetComponent<CheckpointTracker>();
			
			if(tracker)
			{
				tracker.currentCheckpoint = gameObject;
			}
		}
	}
}
