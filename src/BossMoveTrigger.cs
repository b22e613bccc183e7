/*
 * Sends the boss along a set path when the player walks into this volume. Start hides the volume's
 * mesh and finds the boss's controller; OnTriggerEnter passes movePath and delayAtNodes to
 * StartScriptedMove.
 */
using UnityEngine;
using System.Collections.Generic;

public class BossMoveTrigger : MonoBehaviour {
    public GameObject boss;
    BossController bossCtrl;
    public List<Pathnode> movePath;
    public bool delayAtNodes;

    int timesTriggered;
    public int maxTimesTriggered = 1;

	// Use this for initialization
	void Start () {
		this.GetComponent<MeshRenderer>().enabled = false;
        bossCtrl = boss.GetComponent<BossController>();
        if(!bossCtrl) {
            Debug.LogError(boss.transform.name + " is not a real boss. Give " + this.transform.name + " a real boss. [Required]");
            enabled = false;
        }
	}
	
	void OnTriggerEnter(Collider other) {
        if(bossCtrl && other.GetComponent<PlayerController>()) {
            // Counts only accepted entries: with maxTimesTriggered at 1, every later entry does
            // nothing.
            if(timesTriggered < maxTimesTriggered) {
                bossCtrl.StartScriptedMove(movePath, delayAtNodes);
                timesTriggered++;
            }
        }
    }
}
