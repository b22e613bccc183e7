/*
 * Keeps the current respawn checkpoint, starting from startCheckpoint, and moves a transform onto
 * it. If the all array is left empty, Start fills it from the scene.
 */
using UnityEngine;

public class CheckpointTracker : MonoBehaviour {
	
	public GameObject startCheckpoint;
	private GameObject _currentCheckpoint;
	
	public Checkpoint[] all;
	
	public GameObject currentCheckpoint {
		get {
			return _currentCheckpoint;
		}
		set {
			_currentCheckpoint = value;
		}
	}
	
	// Use this for initialization
	void Start () {
		_currentCheckpoint = startCheckpoint;
		
		if (all == null || all.Length == 0){
			all = FindObjectsOfType(typeof(Checkpoint)) as Checkpoint[];
		}
	}
	
	public Checkpoint GetCheckpoint(int index){
		try{
			return all[index];
		}catch{	// index out of range of array
			return null;
		}
	}
	
	// save player
	public void TeleportToCurrent(Transform teleportee)
	{
		// Needs a current checkpoint; the teleported object copies its rotation and position.
		teleportee.rotation = currentCheckpoint.transform.rotation;
		teleportee.position = currentCheckpoint.transform.position;
	}
}
