/*
 * A sensor trigger on a child of the boss. When a player enters it, the parent BossController
 * starts chasing that player.
 */
using UnityEngine;

public class BossCollideDetect : MonoBehaviour 
{
	BossController boss;
	void Start () 
	{
		boss = transform.parent.GetComponent<BossController>(); 
		if (!boss){
			Debug.Log("BossCollideDetect should really be on the boss.");
		}	
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (boss && other.GetComponent<PlayerController>()){
			// if the boss is not attacking then chase the player
			if (boss.currentState != BossController.eStateOptions.Attacking &&
				boss.currentState != BossController.eStateOptions.Eating &&
				boss.currentState != BossController.eStateOptions.Chasing)
			{
				boss.Chase(other.gameObject);
			}
		}
	}
}
