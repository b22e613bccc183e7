/*
 * A trigger volume that reports the player to the ScreamerController on its parent. When openEyes
 * is set, a player entering makes the screamer target and notice them, and leaving switches it to
 * PlayerNoticedOut. When scream is set, a player who stays inside until maxTime (0.1 s) of Update
 * time runs out sets toolong, and the next Update switches the screamer to Screaming. One collider
 * may have both flags set.
 */
using UnityEngine;

public class CollideWith : MonoBehaviour {

    public bool scream;
    public bool openEyes;

    float maxTime = 0.1f;
    ScreamerController screamer;
    public bool toolong = false;
    public bool nearScreamer = false;

	// Use this for initialization
	void Start () {
        // The controller is looked up on the parent, so this object is expected to be a child of
        // the screamer.
        screamer = (ScreamerController)transform.parent.GetComponent<ScreamerController>();

	}
	
	// Update is called once per frame
	void Update () {
        if (nearScreamer)
        {
            // The timer runs only while a player is inside. When it expires it clears
            // nearScreamer, so the scream fires once per entry.
            Timer();
        }

        if (toolong)
        {
            screamer.SwitchState(ScreamerController.eStateOptions.Screaming);
            toolong = false;
        }
	}

    public void OnTriggerEnter(Collider other)
    {
        Transform otherTransform = other.transform;
        if (otherTransform)
        {
            PlayerController playerControllerScript = otherTransform.GetComponent<PlayerController>();
            if (playerControllerScript)
            {
                if (openEyes && screamer)
                {
                    screamer.SetLookTarget(playerControllerScript.gameObject);
                    screamer.SwitchState(ScreamerController.eStateOptions.PlayerNoticedIn);
                }


                if (scream && screamer)
                {
                    nearScreamer = true;
                }
            }
        }
    }

    public void OnTriggerExit(Collider other)
    {
        Transform otherTransform = other.transform;
        if (otherTransform)
        {
            PlayerController playerControllerScript = otherTransform.GetComponent<PlayerController>();
            if (playerControllerScript)
            {
                if (openEyes && screamer)
                {
                    // The openEyes exit clears the flags but leaves maxTime alone; only the scream
                    // exit refills it.
                    screamer.SwitchState(ScreamerController.eStateOptions.PlayerNoticedOut);
                    nearScreamer = false;
                    toolong = false;
                }

                if (scream && screamer)
                {
                    nearScreamer = false;
                    toolong = false;
                    maxTime = 0.1f;
                }
            }
        }
    }

    public void Timer()
    {
        // Counts down with frame time and refills to 0.1 on expiry.
        maxTime -= Time.deltaTime;
        if (maxTime <= 0.0f)
        {
            toolong = true;
            nearScreamer = false;
            maxTime = 0.1f;
        }
    }
}
