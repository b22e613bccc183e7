/*
 * Tracks puzzle progress: each PlayStinger call passes the number of earlier calls as the stinger
 * index, so the first call passes 0, then 1, and so on.
 */
using UnityEngine;

public class PuzzleTracker : MonoBehaviour
{
	private int currentCount = 0;
	public int numBeforeFinale = 2;
	
	private Vector3 gizmoSize = new Vector3(0.5f,0.5f,0.5f);
	
	public void PlayStinger(float delay)
	{ 
		CameraController.PlayStinger(currentCount,delay);
		
		currentCount++;
	}
	
	void OnDrawGizmos()
	{
		Gizmos.color = Color.green;
		// Marks the tracker in the editor with six cubes, one unit out along each local axis.
		Gizmos.DrawCube(transform.position+transform.forward,gizmoSize);
		Gizmos.DrawCube(transform.position-transform.forward,gizmoSize);
		
		Gizmos.DrawCube(transform.position+transform.up,gizmoSize);
		Gizmos.DrawCube(transform.position-transform.up,gizmoSize);
		
		Gizmos.DrawCube(transform.position+transform.right,gizmoSize);
		Gizmos.DrawCube(transform.position-transform.right,gizmoSize);
	}
}
