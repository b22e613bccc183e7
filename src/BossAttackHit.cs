/*
 * Forwards boss attack hits: while a collider stays in this trigger, the contact is checked and
 * reported to the BossController on bossObj.
 */
using UnityEngine;

public class BossAttackHit : MonoBehaviour {
	
	public GameObject bossObj;
	private BossController boss;
	
	void Start () 
	{
		boss = bossObj.GetComponent<BossController>();
		if (!boss){
			Debug.LogError("BossAttackHit on " + transform.name + " does not have its boss var assigned, please assign it.");
			// Turns this component off, so later trigger callbacks do nothing.
			enabled = false; // disable script on this obj after sending message
		}
	}
	
	void OnTriggerStay(Collider collider)
	{
		AttackHit(collider);
	}
	
	private void AttackHit(Collider collider)
	{
		// A hit counts only in the Attacking state with attackReady set, and only on a player or a
		// Moko.
		if ( boss && boss.currentState == BossController.eStateOptions.Attacking ) {
			if ( boss.attackReady )
			{
				if (collider.GetComponent<PlayerController>() ||
					collider.GetComponent<MokoController>() )
				{
					boss.NotifyAttackHit(collider.gameObject);
				}
			}
		}
	}
}
