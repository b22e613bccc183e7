/*
 * Turns this child of the player about its vertical axis toward each goal in turn, moves on when
 * closer than hitGoalDistance, and disables itself after the last goal or when no goals are set.
 */
using UnityEngine;

public class GuideArrow : MonoBehaviour 
{	
	private Transform player;
	private Transform myTransform;
	private float facing;
	
	public Transform[] goals;
	private int currentGoal = 0;
	public float hitGoalDistance = 2.0f;
	
	void Start()
	{
		myTransform = transform;
		
		player = transform.parent;
		
		if (!player)
		{
			Debug.LogError(name + " has no parent? You're doing something wrong. [Required]");
		}
		
		if (goals.Length == 0) 
		{
			Debug.LogWarning("No goals specified for guide arrow... Disabling.");
			enabled = false;
		}
	}
	
	void Update()
	{
		//We only want to lock on the y
		Vector3 location = goals[currentGoal].position;
		// Setting the target to the arrow's own height stops LookAt from tilting it and makes the
		// distance check horizontal.
		location.y = myTransform.position.y;
	
		transform.LookAt(location);
		
		//Checks to see if we've hit a goal
		if (Vector3.Distance(location, myTransform.position) < hitGoalDistance) 
		{
			currentGoal ++;
			if (currentGoal >= goals.Length) 
			{
				enabled = false;
			}
		}
	}
}
