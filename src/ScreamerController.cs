/*
 * A state machine for a screaming enemy with the states Idle, PlayerNoticedIn, PlayerNoticedOut
 * and Screaming. SwitchState runs EndState for the outgoing state, stores the new state and runs
 * StartState. StartState starts sprite runs on the child AnimateSprite2, changes the fog, and
 * plays the scream animation, activation and sound. Each Update runs the current state's work,
 * which means blinking and pointing the HeadLookController at lookTarget while the player is
 * noticed, or aiming it ahead and upward while screaming. CollideWith triggers drive the
 * transitions through SwitchState and SetLookTarget.
 */
using UnityEngine;

public class ScreamerController : MonoBehaviour {

    public enum eStateOptions : int
    {
        Idle,
        PlayerNoticedIn,
        PlayerNoticedOut,
        Screaming
    }

    SphereCollider myCollider;
    bool b2 = false;
    bool blunk = false;

    eStateOptions currentState = eStateOptions.Idle;
    public eStateOptions state { get { return currentState; } }

    /// <summary>
    /// This is public but Start replaces it with the AudioSources on this object, so inspector
    /// values are overwritten.
    /// </summary>
    public  AudioSource[] audioArray;

    AnimateSprite2 animateSprite2script;
    ActivatableObject activateObjectScript; 
    HeadLookController headLookController;

    GameObject lookTarget;

    /// <summary>
    /// These cells are compared with AnimateSprite2.textureOffset to tell whether the eyes are at
    /// the open or the closed end of a run.
    /// </summary>
    Vector2 openEyes = new Vector2(0.75f, 0.5f);
    Vector2 closeEyes = new Vector2(0.0f, 0.75f);

    // Use this for initialization
	void Start () {
        animateSprite2script = GetComponentInChildren<AnimateSprite2>();
        activateObjectScript = GetComponentInChildren<ActivatableObject>();
        headLookController = GetComponent<HeadLookController>();
        audioArray = GetComponents<AudioSource>();
 
        // Returning here skips the initial SwitchState, because Idle's StartState calls
        // animateSprite2script.
        if (!animateSprite2script)
        {
            enabled = false;
            Debug.LogError(name + "has no animateSprite2script, required!");
            return;
        }

        // A missing ActivatableObject disables the component but still enters Idle, which only
        // needs the sprite script.
        if (!activateObjectScript)
        {
            enabled = false;
            Debug.LogError(name + "has no activateObjectScript, required!");
        }
        SwitchState(eStateOptions.Idle);
        headLookController.enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
        RunCurrentState();

        if (currentState == eStateOptions.PlayerNoticedIn)
        {
            if (headLookController)
            {
                // lookTarget is set by SetLookTarget before CollideWith enters PlayerNoticedIn,
                // and is set to this object when PlayerNoticedOut starts.
                headLookController.target = lookTarget.transform.position;
            }

        }


	}

    void RunCurrentState()
    {
        switch (currentState)
        {
            case eStateOptions.Idle:
                Idle();
                break;

            case eStateOptions.PlayerNoticedIn:
                PlayerNoticedIn();
                // Blink runs every frame while the player is inside.
                Blink();
                break;

            case eStateOptions.PlayerNoticedOut:
                PlayerNoticedOut();
                break;

            case eStateOptions.Screaming:
                Screaming();
                break;
        }
    }

    public void SwitchState(eStateOptions state)
    {

            // EndState reads currentState, so it must run before the assignment. StartState also
            // reads currentState, which by then holds the new state.
            EndState(currentState);
            currentState = state;
            StartState(currentState);
        
    }

    void StartState(eStateOptions state)
    {
        switch (currentState)
        {
            case eStateOptions.Idle:
                // Start and end are the same cell, so the run passes once through all 16 cells and
                // stops back at (0,0.75).
                animateSprite2script.AnimateTex(new Vector2(0f, 0.75f), new Vector2(0f,0.75f), 1.0f, -1.0f, false);
                break;

            case eStateOptions.PlayerNoticedIn:
                break;

            case eStateOptions.PlayerNoticedOut:
                lookTarget = gameObject;
                // This runs backward from (0.25,0.5) to the closed cell. The trace is (0,0.5),
                // then x wraps to (0.75,0.75), then (0.5,0.75), (0.25,0.75) and (0,0.75), which is
                // five steps.
                animateSprite2script.AnimateTex(new Vector2(0.25f, 0.50f), new Vector2(0f, 0.75f), -1.0f, 1.0f, false);
                break;

            case eStateOptions.Screaming:
                // The fog switches to the chase setting here and returns to Default in EndState
                // when Screaming is left.
                DepthFogController.instance.AnimateFogChange(1f, DepthFogController.eFogOptions.BossChasePlayer);
                animation.Play("scream02");
                activateObjectScript.StartActivate();
                if(audioArray[0].enabled)
                {
                    audioArray[0].Play();
                }
                break;
        }
    }

    void EndState(eStateOptions state)
    {
        switch (currentState)
        {
            case eStateOptions.Idle:
                break;

            case eStateOptions.PlayerNoticedIn:
                break;

            case eStateOptions.PlayerNoticedOut:
                break;

            case eStateOptions.Screaming:
                DepthFogController.instance.AnimateFogChange(1f, DepthFogController.eFogOptions.Default);
                break;
        }
    }

    public void SetLookTarget(GameObject target)
    {
        lookTarget = target;
    }

    public void Idle()
    {
        
    }

    public void PlayerNoticedIn()
    {
            
    }

    public void PlayerNoticedOut()
    {
        
    }

    public void Screaming()
    {
        Debug.DrawRay(transform.position, 2 * transform.forward + 3 * transform.up, Color.red);
        // The target is 2 units ahead and 3 up from the screamer, and DrawRay shows the same
        // offset in the Scene view.
        headLookController.target = transform.position + 2 * transform.forward + 3 * transform.up;    //front
    }

    public void Blink()
    {
        // Random.Range with ints excludes the maximum, so rand is 1 to 99 and a close starts on
        // about 1 in 99 frames spent on the open cell.
        int rand = Random.Range(1, 100);

        // Closing from (0.75,0.5) with xDir -1 and yDir 1 goes (0.5,0.5), (0.25,0.5), (0,0.5),
        // (0.75,0.75), (0.5,0.75), (0.25,0.75), (0,0.75).
        if (animateSprite2script.textureOffset == openEyes && rand == 3)
        {
            animateSprite2script.AnimateTex(openEyes, closeEyes, -1.0f, 1.0f, false);
            
        }
       // Whenever the sheet rests on the closed cell it reopens at once, running (0.25,0.75) …
       // (0.75,0.5). A blink is therefore a close followed by an open, and the idle run ending
       // closed also leads to an open.
       if (animateSprite2script.textureOffset == closeEyes )
       {
            animateSprite2script.AnimateTex(closeEyes, openEyes, 1.0f, -1.0f, false);
       }
      
    }


}
