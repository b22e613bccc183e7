using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BossController : OPSSourceTracker {

    public enum eStateOptions {Idle, Alerted, Seeking, Chasing, Transition, Attacking, Eating, ScriptedMove, Stationary, Chillaxed};
    public enum eFeet { fLeft, fRight, bLeft, bRight };
    public delegate float TransitionAction();

    //Get References -----||
    CharacterController controller;
    public eStateOptions currentState = eStateOptions.Idle;
    public GameObject footStep;
    OPSTrigger footstepTrigger;
    public Transform[] feet = new Transform[4];
    public AnimationCurve footstepCamShake;
    public float footstepCamShakeDecay = 1.2F;
    CameraController mainCam;

    //Movement Tools -----||
    bool moveSpeedChanged = true;   //Used to change animations when the moveSpeed var changes.
    public bool useRandomMovePath;
    public List<Pathnode> idleMovePath;
    Pathnode lastSingleNodePath;
    bool turningInPlace;

    public float roamSpeed = 2;
    public float seekSpeed = 2;
    public float chaseSpeed = 5.5f;
    float moveSpeed = 2;
    
    public float roamRotationRate = 1.5f;
    public float seekRotationRate = 1.5f;
    public float chaseRotationRate = 3;
    float rotationRate = 360;
    
    public float minTurnInPlaceAngle = 20;
    
    //Gravity
    float ySpeed;
    Vector3 moveDir;
    bool isGrounded;

    //AI -----||
    public bool lockRoam;
    Pathfinder pathfinder;

    HeadLookController headLookController;

    public AnimationCurve threatThresholdOverDistance;
    public AnimationCurve soundThresholdOverDistance;
    public float soundCheckInterval = 1;
    public float nodeReachedDistance = 4;
    public float pauseAtNodeTime_Min = 0.5f;
    public float pauseAtNodeTime_Max = 1.8f;
    public float maxTimeSeeking = 10;
    public float chasingTimeout = 5;
    public float attackRange = 10;
    public float verticalAttackRange = 2;
    public float attackDelay = 2;
    bool _attackReady = true;
    float soundCheckTimer;
    Collider trackerCollider;

    List<Pathnode> movePath;
    GameObject moveTarget;  //Either the Player's or Goliath pup's transforms to move to.
    float pauseTimer;

    Vector3 alertPoint;
    float alertVolume;

    float stateTimer;
    float eatingTime;
    public float maxEatingTime = 5;

    //Scripted Activities ---||
    bool scriptedDelayAtNodes;
    List<Pathnode> scriptedPath;

	//Audio ---||
	public AudioSource[] audioArray;

    OPSTrigger roarTrigger;
    OPSTrigger sniffTrigger;
	public BossAnimSound bossAnimSound;
    public float footstepFadeTime = 60;
    private bool bossChasing = false;

    Vector3 footstepGroundPoint;

    public bool attackReady { get { return _attackReady; } }

    void Start() {
        controller = GetComponent<CharacterController>();
        pathfinder = GetComponent<Pathfinder>();
        movePath = new List<Pathnode>();

		bossAnimSound = GetComponent<BossAnimSound>();
        audioArray = GetComponents<AudioSource>();

        // Get the main camera.
        mainCam = Camera.main.GetComponent<CameraController>();

        // Get the special triggers.
        foreach (OPSTrigger trigger in GetComponentsInChildren<OPSTrigger>())
        {
            if (trigger.transform.name == "Roar")
            {
                roarTrigger = trigger;
            }
            else if (trigger.transform.name == "BossFootstep")
            {
                footstepTrigger = trigger;
            }
            else if (trigger.transform.name == "Sniff")
            {
                sniffTrigger = trigger;
            }
        }

        #region Check Dependencies
        if(!controller) {
            Debug.LogError(transform.name + " requires a CharacterController to function! [Required]");
            enabled = false;
            return;
        }
        if(!pathfinder) {
            Debug.LogError(transform.name + " requires a Pathfinder to function! [Required]");
            enabled = false;
            return;
        }
		if(!bossAnimSound) {
			Debug.LogError(transform.name + " requires a animSound to function! [Required]");
			enabled = false;
			return;
		}
        
        foreach(SphereCollider collider in GetComponentsInChildren<SphereCollider>()) {
            if(collider.transform.name == "AwarenessRange") {
                trackerCollider = collider;
            }
        }
        if(!trackerCollider) {
            Debug.LogError(transform.name + " has no tracker collider! [Required]");
            enabled = false;
        }

        headLookController = GetComponent<HeadLookController>();
        
        if(!useRandomMovePath) {
            if(idleMovePath.Count == 0) {
                Debug.LogError(transform.name + " is set to NOT use random move paths but has ZERO idle move pathnodes. [Required]");
                enabled = false;
                return;
            }
        }
        #endregion
    }

    bool init = false;
    protected override void Update() {
        if (!init)
        {
            initialize();
        }
        //Update Sound Check Timer and Check for New Sounds inside OPSSourceTracker...
        soundCheckTimer -= Time.deltaTime;
        if (soundCheckTimer <= 0.0f)
        {
            HearSound();
            soundCheckTimer = soundCheckInterval;
        }

        //Check distance from the player
        ThreatTracker.instance.currentThreatThreshold = threatThresholdOverDistance.Evaluate(Vector3.Distance(mainCam.transform.position, transform.position));
        RunCurrentState();

        // You shall obey gravity. Go away, gravity..
        RaycastHit hit;
        if (Physics.Raycast(transform.position, -Vector3.up, out hit, 0.1f)) // if we're grounded...
        {
            if (!isGrounded) // if previously falling...
            {
                ySpeed = 0.0f;
            }
        }
        else // we're not grounded..
        {
            if (isGrounded) // but previously were.
            {
            }
            ySpeed += Physics.gravity.y * Time.deltaTime;
        }

        

        if (!bossChasing && currentState == eStateOptions.Chasing)
        {
            bossAnimSound.Chasing();
            bossChasing = true;
        }



        controller.Move(new Vector3(0.0f, ySpeed * Time.deltaTime, 0.0f));

        if (currentState != eStateOptions.Transition && moveSpeedChanged && !turningInPlace)
        {
            if (moveSpeed < 1)
            {
                bossAnimSound.Idle();
            }
            else if(moveSpeed > 1 && moveSpeed < chaseSpeed - 1)
            {
                bossAnimSound.Walking();
            }
            else if(moveSpeed > chaseSpeed - 1)
            {
                bossAnimSound.Chasing();
            }
            moveSpeedChanged = false;
        }

        if(DEBUG && sourcesInRange.Count > 15) { Debug.Log(this.name + ": " + sourcesInRange.Count); }

        base.Update();
    }

    #region State Machine
    void RunCurrentState() {
        switch (currentState)
        {
            case eStateOptions.Idle:
                Idle();
                break;
            case eStateOptions.Alerted:
                Alerted();
                break;
            case eStateOptions.Seeking:
                Seeking();
                break;
            case eStateOptions.Chasing:
                Chasing();
                break;
            case eStateOptions.Transition:
                Transition();
                break;
            case eStateOptions.Attacking:
                Attacking();
                break;
            case eStateOptions.Eating:
                Eating();
                break;
            case eStateOptions.ScriptedMove:
                ScriptedMove();
                break;
        }
    }
    #endregion
    #region Actions
    bool MoveAlongPath() { //Returns true when a node has been reached
        bool reached = MoveToPoint(movePath[0].transform.position);
        if (reached)
        {
            movePath.RemoveAt(0);
        }
        return reached;
    }

    bool MoveToPoint(Vector3 target) { // Returns true when a node has been reached
        moveDir = target - transform.position;
        moveDir.y = 0;
        moveDir.Normalize();

        //Slowly update to look at the point
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(moveDir), rotationRate * Time.deltaTime);
        float rotDif = Vector3.Angle(transform.forward, moveDir);

        //only move forward if we're roughly facing our target
        if (rotDif < minTurnInPlaceAngle)
        {
            controller.Move(transform.forward * moveSpeed * Time.deltaTime);

            if(turningInPlace) {
                bossAnimSound.Idle();
                moveSpeedChanged = true;
                turningInPlace = false;
            }
        }
        else
        {
            if (!turningInPlace && currentState != eStateOptions.Transition)
            {
                if (Vector3.Dot(transform.right, moveDir) < 0.0f)
                {
                    bossAnimSound.TurnLeft();
                }
                else
                {
                    bossAnimSound.TurnRight();
                }
                turningInPlace = true;
            }
        }

        return ReachedPoint(target);
    }

    public void ChangeMoveSpeed(float newSpeed) {
        if(Mathf.Abs(moveSpeed - newSpeed) > 0.001f) {
            moveSpeed = newSpeed;
            moveSpeedChanged = true;
        }
    }







    IEnumerator SwitchState(eStateOptions state, TransitionAction[] actions = null) {
        EndState(currentState);
        currentState = eStateOptions.Transition;

        //See if this transition state needs actions performed when it begins.
        if(actions != null) {
            foreach(TransitionAction action in actions) {
                yield return new WaitForSeconds(action()); //But wait until the action is complete before moving on.
            }
        }

        //Swap to the desired state.
        currentState = state;
        StartState(currentState);
    }

    void StartState(eStateOptions state) {
        switch (state)
        {
            case eStateOptions.Idle:
                moveTarget = null;
                alertVolume = 0;
                rotationRate = roamRotationRate;
                if (ThreatTracker.instance) {
                    ThreatTracker.instance.NotifyAlertLevel(ThreatTracker.alertLevelOptions.Idle);
                }
                break;

            case eStateOptions.Alerted:
				movePath = pathfinder.CreatePath(transform.position, alertPoint);
                rotationRate = chaseRotationRate;
                ThreatTracker.instance.NotifyAlertLevel(ThreatTracker.alertLevelOptions.Alerted);
                break;

            case eStateOptions.Seeking:
                //Clear the move path and begin assigning random nodes to path to.
                if(movePath != null) {
                    movePath.Clear();
                } else {
                    movePath = new List<Pathnode>();
                }
                moveTarget = null;

                stateTimer = maxTimeSeeking;
                rotationRate = seekRotationRate;
                ThreatTracker.instance.NotifyAlertLevel(ThreatTracker.alertLevelOptions.Alerted);
                break;

            case eStateOptions.Chasing:
                stateTimer = chasingTimeout;
                rotationRate = chaseRotationRate;
                if(moveTarget.GetComponent<PlayerController>()) {
                    ThreatTracker.instance.NotifyAlertLevel(ThreatTracker.alertLevelOptions.ChasingPlayer);
                } else {
                    ThreatTracker.instance.NotifyAlertLevel(ThreatTracker.alertLevelOptions.ChasingMoko);
                }
                break;

            case eStateOptions.Attacking:
                headLookController.enabled = true;
                stateTimer = chasingTimeout;
                break;

            case eStateOptions.Eating:
                bossAnimSound.EatingSound();
                StartCoroutine(TakeABite());
                eatingTime = maxEatingTime;
                break;

            case eStateOptions.ScriptedMove:
                break;

            case eStateOptions.Stationary:
                ChangeMoveSpeed(0.0f);
                break;

            case eStateOptions.Chillaxed:
                ChangeMoveSpeed(0.0f);
                break;
        }
    }

    void EndState(eStateOptions state) {
        switch (currentState)
        {
            case eStateOptions.Idle:
                break;

            case eStateOptions.Alerted:
                alertVolume = 0;
                break;

            case eStateOptions.Seeking:
                break;

            case eStateOptions.Chasing:
                bossChasing = false;
                DepthFogController.instance.AnimateFogChange(1.0f, DepthFogController.eFogOptions.Default);
                break;

            case eStateOptions.Attacking:
                headLookController.enabled = false;
                break;

            case eStateOptions.Eating:
                break;

            case eStateOptions.ScriptedMove:
                break;
        }
    }
    #endregion
    #region Typical Activities
    public void Chase(GameObject target) {
        moveTarget = target;

        if (moveTarget.GetComponent<PlayerController>())
        {
            DepthFogController.instance.AnimateFogChange(1.0f, DepthFogController.eFogOptions.BossChasePlayer);
            roarTrigger.SpawnCopy(transform.position);
            StartCoroutine(SwitchState(eStateOptions.Chasing,
                new TransitionAction[] { bossAnimSound.RoarSounds, bossAnimSound.Roar })); //You shouldn't have done that..              
        }
        else
        {
            DepthFogController.instance.AnimateFogChange(1.0f, DepthFogController.eFogOptions.BossChaseMoko);
            sniffTrigger.SpawnCopy(sniffTrigger.transform.position);
            StartCoroutine(SwitchState(eStateOptions.Chasing,
                new TransitionAction[] { bossAnimSound.Growl, bossAnimSound.Hrmph }));
        }
    }

    void Idle() {
        if(pauseTimer > 0) { // If it needs to pause at a node before moving to another...
            pauseTimer -= Time.deltaTime;
        } else
        {
            ChangeMoveSpeed(roamSpeed);
            //Make a move path and add random nodes to path to. Try not to stop too much. ;)
            if (movePath == null)
            {
                Debug.LogError(this.name + "'s pathnodes are probably broken. Go check. :)");
            }
            if (movePath.Count == 0 && !moveTarget)
            {
                if (useRandomMovePath)
                {
                    movePath = pathfinder.CreatePath(transform.position, pathfinder.GetRandomNode().transform.position) ?? new List<Pathnode>();
                }
                else
                {
                    movePath = pathfinder.CreatePath(transform.position, idleMovePath[0].transform.position) ?? new List<Pathnode>();
                    movePath.AddRange(idleMovePath);
                }
            }

            if (movePath.Count > 0)
            {
                if (MoveAlongPath())
                {
                    pauseTimer = Random.Range(pauseAtNodeTime_Min, pauseAtNodeTime_Max);
                    ChangeMoveSpeed(0.0f);
                }
            } // If it needs to move to a specific game object...
            else if (moveTarget)
            {
                MoveToPoint(moveTarget.transform.position);
                if (ReachedPoint(moveTarget.transform.position))
                {
                    moveTarget = null; //Bye bye move target. :D
                }
            }
        } // Pause timer
    }

    void Alerted() {
        ChangeMoveSpeed(chaseSpeed);
		if(movePath.Count > 0) {
			if(MoveAlongPath()) {

		    }
		} else if(MoveToPoint(alertPoint)) { // Returns true when a node has been reached
			// Once that point has been reached...
			StartCoroutine(SwitchState(eStateOptions.Seeking,
                new TransitionAction[] { bossAnimSound.Hrmph, bossAnimSound.Seeking }));
            sniffTrigger.SpawnCopy(sniffTrigger.transform.position);
		}
    }

    void Seeking() {
        //Tick Down the State Timer and go to sleep if it expires.
        stateTimer -= Time.deltaTime;
        if(stateTimer <= 0) {
            //Go find somwhere else to watch.
            StartCoroutine(SwitchState(eStateOptions.Idle));
        }
        ChangeMoveSpeed(seekSpeed);

        //Do the pause check.
        if(pauseTimer > 0) { // If it needs to pause at a node before moving to another...
            pauseTimer -= Time.deltaTime;
            ChangeMoveSpeed(0.0f);
        } else {
            //Make a move path and add random nodes to path to. Try not to stop too much. ;)
            if (movePath.Count == 0 && !moveTarget)
            {
                if (useRandomMovePath)
                {
                    movePath = pathfinder.CreatePath(transform.position, pathfinder.GetRandomNode().transform.position) ?? new List<Pathnode>();
                }
                else
                {
                    movePath = pathfinder.CreatePath(transform.position, idleMovePath[Random.Range(0, idleMovePath.Count)].transform.position) ?? new List<Pathnode>();
                }
            }

            if (movePath.Count > 0)
            {
                if (MoveAlongPath())
                {
                    pauseTimer = Random.Range(pauseAtNodeTime_Min, pauseAtNodeTime_Max);
                }
            }
        }
    }

    void Chasing() {
        if (!moveTarget) {
            StartCoroutine(SwitchState(eStateOptions.Seeking, new TransitionAction[] { bossAnimSound.Seeking, bossAnimSound.Hrmph }));
            sniffTrigger.SpawnCopy(sniffTrigger.transform.position);
            return;
        }
        Debug.DrawLine(transform.position, moveTarget.transform.position, Color.red);
        ChangeMoveSpeed(chaseSpeed);

        //Get the move target's position and distance.
        Vector3 targetPos = moveTarget.transform.position;
        float chaseDistance = Vector3.Distance(transform.position, targetPos);

        //Because we can't attack the player if we're inside the player...
        //  The navmesh tells me that the player's position isn't valid, so we find the position we can actually get to
        Vector3 pathTarget = targetPos - (targetPos - transform.position).normalized * attackRange;

        //Next, see if a direct line to the player is possible...
        if (Pathfinder.CheckPath(this.transform.position, pathTarget, controller.center, controller.radius)) {
            MoveToPoint(targetPos);

            //Since we're still in chase, keep refreshing the chasing timer.
            stateTimer = chasingTimeout;
            //Since we're not using the move path, clear it.
            movePath.Clear();
        } else {
            //Nope. We're gonna need to take it one step at a time.

            //Pathfinding...
            if(movePath.Count > 0) {
                MoveAlongPath();

                //Since we're still in chase, keep refreshing the chasing timer.
                stateTimer = chasingTimeout;
            } else if(movePath.Count == 0) {
                //Refresh the movePath
                movePath = pathfinder.CreatePath(transform.position, targetPos);
                if(movePath != null && movePath.Count == 1 && movePath[0] == lastSingleNodePath) {
                    movePath = pathfinder.CreatePath(transform.position, pathfinder.GetRandomNode().transform.position);
                }
                if(movePath == null) {
                    movePath = new List<Pathnode>();
                    if(chaseDistance > attackRange) {
                        //We can't reach the target, give up, go the last known spot.
                        ChangeMoveSpeed(0.0f);
                        StartCoroutine(SwitchState(eStateOptions.Seeking, new TransitionAction[] { bossAnimSound.Seeking, bossAnimSound.Hrmph }));
                        sniffTrigger.SpawnCopy(sniffTrigger.transform.position);
                        MoveToPoint(targetPos);
                        return;
                    }
                }
                if(movePath.Count == 1) {
                    lastSingleNodePath = movePath[0];
                } else {
                    lastSingleNodePath = null;
                }
            }
        }

        if(chaseDistance <= attackRange) { //If we're in attack range...
            if(moveTarget.GetComponent<PlayerController>()) { // ...and it's the player...
				if(_attackReady)
                {
                    StartCoroutine(SwitchState(eStateOptions.Attacking));
                }
            } else if(moveTarget.GetComponent<MokoController>() ) { // ...and it's one of his little ones...
				if(_attackReady)
                {
                    StartCoroutine(SwitchState(eStateOptions.Attacking));
                }
            } else //...and it's something else.
            { 
                StartCoroutine(SwitchState(eStateOptions.Idle));
            }
        }
    }

    void Attacking() {
        ChangeMoveSpeed(0.0f);
        if (_attackReady)
        {
            if (Vector3.Distance(transform.position, moveTarget.transform.position) < attackRange)
            {
                if(headLookController) {
                    headLookController.target = moveTarget.transform.position;  // NOTE: Since the target moves to the center of the player, HeadLook makes the head sweep around on the ground in the last bit of attack animation
                }

                stateTimer -= Time.deltaTime;
                if (stateTimer <= 0)
                {
                    StartCoroutine(SwitchState(eStateOptions.Seeking, new TransitionAction[] { bossAnimSound.Hrmph }));
                    sniffTrigger.SpawnCopy(sniffTrigger.transform.position);
                    return;
                }

                MoveToPoint(moveTarget.transform.position);
            }
            else
            {
                //Uh-oh! Because we're not in attack range, that must mean something bad... the player hid before we could attack. We hate that.
                _attackReady = false;
                StartCoroutine("ResetAttack");
                StartCoroutine(SwitchState(eStateOptions.Chasing));
            }
        }
    }

    public void NotifyAttackHit(GameObject hit) {
        //We only care if our attack is ready and what we just attacked is our move target.
        if(_attackReady && hit == moveTarget) {
            PlayerController player = moveTarget.GetComponent<PlayerController>();
            MokoController moko = moveTarget.GetComponent<MokoController>();
            if (player)
            {
                //Damage the player.
                player.TakeDamage(player.transform.position - transform.position, false);
            }
            else if(moko)
            {
                moko.Kill();
            }
    
            _attackReady = false;
            StartCoroutine("ResetAttack");
            StartCoroutine(SwitchState(eStateOptions.Eating, new TransitionAction[] { bossAnimSound.Attacking }));
        }
    }

    IEnumerator ResetAttack() {
        yield return new WaitForSeconds(attackDelay);
        _attackReady = true;
    }

    void Eating() {
        ChangeMoveSpeed(0.0f);

        eatingTime -= Time.deltaTime;
        if (eatingTime <= 0)
        {
            bossAnimSound.Idle();
            StartCoroutine(SwitchState(eStateOptions.Idle));
        }
    }

    IEnumerator TakeABite() {
        yield return new WaitForSeconds(bossAnimSound.EatingBite());

        if (currentState == eStateOptions.Eating)
        {
            StartCoroutine(TakeABite());
        }
    }

    void Transition() {
        //We don't have to do anything here.
    }

    void ScriptedMove() {
        ChangeMoveSpeed(chaseSpeed);

        if (pauseTimer > 0)
        { // If it needs to pause at a node before moving to another...
            pauseTimer -= Time.deltaTime;
            ChangeMoveSpeed(0.0f);
        }
        else if (movePath.Count > 0)
        {
            if (MoveAlongPath())
            {
                if(scriptedDelayAtNodes) {
                    pauseTimer = Random.Range(pauseAtNodeTime_Min, pauseAtNodeTime_Max);
                }
            }
        }
        else if (movePath.Count == 0 && scriptedPath != null)
        {
            movePath = scriptedPath;
            scriptedPath = null;
        }
        else
        {
            StartCoroutine(SwitchState(eStateOptions.Idle, new TransitionAction[] { bossAnimSound.Hrmph }));
        }
    }

    public void StartScriptedMove(List<Pathnode> newPath, bool delayAtNodes) {
        scriptedPath = new List<Pathnode>(newPath); // The boss walks off its own copy: the trigger keeps its path for the next time
        scriptedDelayAtNodes = delayAtNodes;
        movePath = pathfinder.CreatePath(transform.position, newPath[0].transform.position) ?? new List<Pathnode>();

        roarTrigger.SpawnCopy(transform.position); // ROARRRRR!!!! Again, our poor player...
        StartCoroutine(SwitchState(eStateOptions.ScriptedMove, new TransitionAction[] { bossAnimSound.RoarSounds, bossAnimSound.Roar }));
    }
    #endregion

    #region Evaluators
    bool ReachedPoint(Vector3 point) {
        Vector3 target = point;
        target.y = 0;
        Vector3 pos = transform.position;
        pos.y = 0;

        if(Vector3.Distance(target, pos) < nodeReachedDistance) {
            return true;
        } else {
            return false;
        }
    }

    /// <summary>
    /// Returns a random point within a spherical range from origin position.
    /// </summary>
    /// <returns>The random point within range.</returns>
    /// <param name="origin">Origin.</param>
    /// <param name="range">Range in game distance.</param>
    Vector3 GetRandomPointWithinRange(Vector3 origin, float range) {
        //Calculate the random position
        Vector3 randPos = new Vector3(Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f));
        randPos.Normalize();
        randPos *= range * Random.Range(0.0f, 1.0f);
        randPos += origin;

        return randPos;
    }
    #endregion

    void HearSound() {
        if(lockRoam || currentState == eStateOptions.Eating || currentState == eStateOptions.Transition || currentState == eStateOptions.ScriptedMove ||
            currentState == eStateOptions.Chillaxed) {
			return; 
			//We are switching states, don't bother chceking for a new state.
		} 

        //Look for new OPSSoruces to pay attention to.
        foreach (OPSSource source in sourcesInRange) {
            if (!source || source.hasBeenHeard) { // We don't care if they're dead or it's already been heard.
                continue; //Move on...
            }

            float distance = Vector3.Distance(source.transform.position, transform.position);
            float threatThreshold = threatThresholdOverDistance.Evaluate(distance);

            if(source.alertsBoss) {
                float soundThreshold = soundThresholdOverDistance.Evaluate(distance);
                List<Pathnode> path;

                //Do we care about him, is someone nearby he's in a hurry to get to?
                MokoController moko = null;
                if (source.creator) { moko = source.creator.GetComponent<MokoController>(); }
                if (source.creator && moko && source.GetRangeMax(false) > soundThreshold && source.creator != moveTarget)
                {
                    if (moko.inNoThreat) { //If he's in a safe place, let's chill.
                        break;
                    }
                    
                    path = pathfinder.CreatePath(transform.position, source.creator.transform.position);
                    if (path != null)
                    {
                        Chase(source.creator);
                        Debug.Log("I SEE YOU LITTLE " + source.creator.transform.name + "!");
                        break;
                    }
                    //else the path is null, continue to find another source...
                }
                //OR do we care about the Player?
                else if (currentState != eStateOptions.Chasing && currentState != eStateOptions.Attacking)
                {
					source.hasBeenHeard = true;
                    //Have we had sufficient threat exposure, or are they standing still despite being seen..?
                    if (source.creator && source.creator.GetComponent<PlayerController>()) // AND If it's the player...
                    {
                        if (ThreatTracker.instance.threat > threatThreshold) //And the threat level is above the currnt threshold...
                        {
                            path = pathfinder.CreatePath(transform.position, source.creator.transform.position);
                            if (path != null)
                            {
                                Chase(source.creator);
                                Debug.Log("I SEE YOU LITTLE " + moveTarget.transform.name + "!");
                                break;
                            }
                            //else the path is null, continue to find another source...
                        }
                    }
                    //Or just something else?
                    else if(source.GetRangeMax(false) > alertVolume && source.GetRangeMax(false) > soundThreshold)
                    {
                        path = pathfinder.CreatePath(transform.position, source.transform.position);
                        if (path != null)
                        {
                            Debug.Log("I... AM ALERTED!!!");
                            alertVolume = source.peakSoundRangeMax;
                            alertPoint = source.transform.position;
							bossAnimSound.Growl();
							StartCoroutine(SwitchState(eStateOptions.Alerted, new TransitionAction[] { bossAnimSound.Alerted }));
                            break;
                        }
                        //else the path is null, continue to find another source...                        
                    }
                } else if(source.GetRangeMax(false) >= source.peakSoundRangeMax) { //If there's nothing else scary around...
                    source.hasBeenHeard = true; //Go back to deafness on overheard sources while chasing or atacked (so we don't catch up and tackle one...)
                }
            }
        } // for( OPSSoruce source in sourcesInRange )
    }

    public override Collider GetTrackerCollider() {
        return trackerCollider;
    }

    void Footstep( int foot ) {
        if( mainCam ) {
            float distance = Vector3.Distance(transform.position, mainCam.transform.position);
            float fade = currentState == eStateOptions.Chasing ? 1f : 0.3f;
            mainCam.CameraShake(footstepCamShake.Evaluate(distance), footstepCamShakeDecay, fade);
        }

		Vector3 soundPosition = feet[foot].position;
		footstepTrigger.SpawnCopy (soundPosition);
		bossAnimSound.FootStep ();

        ///For the ground decal...
        RaycastHit groundHit;
        int layerMask = (1 << 0) | (1 << 11) | (1 << 12); //Only check the default layer, the current ice layer & ground layer.
        if( Physics.Raycast(feet[foot].transform.position, Vector3.down, out groundHit, 5.0f, layerMask) ) {
			footstepGroundPoint = groundHit.point;            
			GameObject footmark = Instantiate(footStep, footstepGroundPoint + new Vector3(0.0f, 0.1f, 0.0f), transform.rotation) as GameObject;
            footmark.transform.rotation = Quaternion.LookRotation(-transform.forward, Vector3.up);
			Destroy(footmark, footstepFadeTime);
        }
    }

	public void initialize ()
	{
        StartState (currentState);
		bossAnimSound.Breathing();
		init = true;
	}
}
