/*
 * Plays the stinger at stingerIndex after delay the first time a PlayerController enters; the hit
 * flag ignores every later entry.
 */
using UnityEngine;

public class StingerTrigger : MonoBehaviour
{
	public int stingerIndex;
	
	private bool hit = false;
	
	public float delay = 0.5f;
	
	void OnTriggerEnter (Collider other)
	{
		if(other.GetComponent<PlayerController>() && !hit)
		{
			hit = true;
			CameraController.PlayStinger(stingerIndex,delay);
		}
	}
	
	void OnDrawGizmos ()
	{
		Gizmos.color = Color.green;
		Gizmos.DrawCube(transform.position, new Vector3(0.5f,0.5f,0.5f));
	}
}
