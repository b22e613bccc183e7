/*
 * Drives the in-game HUD and the pause menu. Update reads input, applies volume and sensitivity,
 * raycasts for interactables, toggles pause and moves the controller selection. OnGUI draws the
 * crosshair, the tutorial prompt picked by tutorialToRun and the pause mini menu, using flags that
 * Update sets. The tutorials share one countdown, timerTime, and the activation tutorials spawn a
 * scene object that Update then pulses and spins. HearSound keeps a short-lived running total of
 * noise that is compared with the boss thresholds. Start must run first, because it finds the
 * player controller, camera controller and manager that Update uses every frame.
 */
using UnityEngine;
using System.Collections;
using System;

public class PulseGUI : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start. Until then the instance getter logs an error and returns null.
    /// </summary>
    private static PulseGUI _instance;

    /// <summary>
    /// The instance of the <see cref="PulseGUI"/>.
    /// </summary>
    public static PulseGUI instance
    {
        get
        {
            // A Unity object converts to false once it has been destroyed, so a destroyed instance
            // also takes the error path.
            if (_instance)
                return _instance;
            else
            {
                Debug.LogError("PulseGUI does not exist.");
                return null;
            }
        }
    }

    public Texture2D crosshairImage;
    public Texture2D activatableImage;
    /// <summary>
    /// Rewritten every frame by the raycast in Update and read by CrossHair.
    /// </summary>
    public bool activatableCrosshair;
    public LayerMask interactable;
    public Texture2D soundBar;
    public Texture2D bossIcon;
    public Texture2D bossIconA;
    public Texture2D bossIconC;

    /// <summary>
    /// Sum of the volumes passed to HearSound during roughly the last three seconds of scaled time.
    /// </summary>
    public float soundMade;
    public float maxTimerTime = 50;
    /// <summary>
    /// Shared by every tutorial. It counts down only while a prompt is active and goes back to
    /// maxTimerTime when that tutorial ends, so the next tutorial starts with a full timer.
    /// </summary>
    public float timerTime = 50;

    public float bossPassive;
    public float bossAlerted;
    public float bossChasing;
    /// <summary>
    /// Set to 1 once soundMade reaches bossAlerted. Nothing in this class sets it back.
    /// </summary>
    public int alertedState;

    public Texture2D LClickTex;
    public Texture2D ShiftTex;
    public Texture2D SpaceTex;
    public Texture2D MovementTex;
    public Texture2D PushTex;
    public Texture2D PullTex;
    public Texture2D ActivatingTex;

    public Texture2D LClickTexXbox;
    public Texture2D ShiftTexXbox;
    public Texture2D SpaceTexXbox;
    public Texture2D MovementTexXbox;
    public Texture2D PushTexXbox;
    public Texture2D PullTexXbox;

    private PlayerController playerController;
    private CameraController cameraController;
	
	/// <summary>
	/// The prompt size starts at 300 in Start and is then pulsed by myGuiAnimation. The position is
	/// computed only once, so a growing prompt extends right and down from a fixed top-left corner.
	/// </summary>
	private float texSizeX;
	private float texSizeY;
	private float texPositionX;
	private float texPositionY;

    /// <summary>
    /// Each tutorial has a show flag and, for most, an onlyOnce flag. Both are cleared when the
    /// tutorial ends, so its prompt never shows again unless someone resets these public fields.
    /// </summary>
    public bool showLClick = true;
    public int tutorialToRun;
    public bool onlyOnceThrow = true;

    public bool showShift = true;
    public bool onlyOnceShift = true;

    public bool showSpace = true;
    public bool onlyOnceJump = true;

    public bool showMovement = true;
    public bool onlyOnceMovement = true;

    public bool showPush = true;
    public bool onlyOncePush = true;

    public bool showPull = true;

    /// <summary>
    /// Shared by ActivatingTutorial and PlateTutorial. Once either one has spawned an object, the
    /// other does not spawn unless this is set back to true.
    /// </summary>
    public bool instantiateOnce = true;
    public bool onlyOnceActivating = true;

    /// <summary>
    /// Direction flags for the two ping-pong animations: false means growing, true means shrinking.
    /// </summary>
    private bool upGui;
    private bool upPlane;

    private Vector3 activatingPosition;
    public bool showActivating = true;
    private Camera mainCam;
    public GameObject activatingPlane;
    public GameObject activatingButtonPlane;
    public GameObject platePlane;
    public Vector3 activatingLocation;
    private Vector3 plateActivatingLocation;
    private GameObject activatingObj;
    private GameObject plateActivatingObj;
    /// <summary>
    /// Multiplier applied to the spawned object's base scale, moving between the min and max
    /// values. The same number is also used as the degrees of rotation added each frame.
    /// </summary>
    public float activatingScaleValue;
    public float activatingMaxScaleValue;
    public float activatingMinScaleValue;
    private Vector3 activatingLocalScale;
    private Quaternion activatingRotation;
    private bool animatingScale;
    /// <summary>
    /// When true, Update replaces the activating plane and location with the plate versions every
    /// frame.
    /// </summary>
    [HideInInspector]
    public bool isPressurePlate;
    public float rate;
    [HideInInspector]
    public bool isButton;

    /// <summary>
    /// Static, so these values are shared by every PulseGUI and outlive any single instance. Update
    /// turns sensitivity into turn speed: 0.5 gives 300 * 0.5 = 150.
    /// </summary>
    private static float volume = 1f;
    private static float sensitivity = 0.5f;
    public GUIStyle volumeStyle, sensitivityStyle, optionsStyle, backStyle, controlsStyle, quitStyle;
    public GUIStyle ctrl_volumeStyle, ctrl_sensitivityStyle, ctrl_optionsStyle, ctrl_backStyle, ctrl_controlsStyle, ctrl_quitStyle;
    public GUIStyle volumeThumbStyle, ctrl_volumeThumbStyle, volumeSliderStyle;
    public GUIStyle sensitivityThumbStyle, ctrl_sensitivityThumbStyle, sensitivitySliderStyle;
    public bool isPaused = false;
    public AudioSource[] audioArray;
    public float tingPitch;

    /// <summary>
    /// Pause sets this on every paused frame. ExitMiniMenu then restores time scale only on the
    /// first unpaused frame, not on every frame.
    /// </summary>
    private bool exitPauseOnce = false;
    private MokoManager mokoManager;

    /// <summary>
    /// Update steps through this enum with ++ and --, and wraps inside the range Volume..Quit. None
    /// lies outside that range and marks "no highlight" for mouse users.
    /// </summary>
    private enum ButtonOptions
    {
        None,
        Volume,
        Sensitivity,
        Controls,
        Back,
        Quit
    }

    /// <summary>
    /// The order here matches the left-to-right order of the buttons on the controls screen. Update
    /// wraps inside InvertX..Back.
    /// </summary>
    private enum ControlsButtonOptions
    {
        None,
        InvertX,
        InvertY,
        Back
    }

    public Texture2D controlsPC, controlsXbox;
    private bool showControls = false;

    /// <summary>
    /// Set to None while no controller is in use. When a controller comes back with no up or down
    /// input, None (0) is below Volume, so the wrap check turns it into Quit.
    /// </summary>
    private ButtonOptions controllerSelected = ButtonOptions.Volume;
    private ControlsButtonOptions ctrl_controllerSelected = ControlsButtonOptions.InvertX;

    public GUIStyle invertX, invertXCheck;
    public GUIStyle ctrl_invertX, ctrl_invertXCheck;
    public GUIStyle invertY, invertYCheck;
    public GUIStyle ctrl_invertY, ctrl_invertYCheck;

    // Code that runs once at the beginning
    void Start()
    {
        // Only after this line can other scripts use instance without getting the error path.
        _instance = this;

        mainCam = Camera.main;
        // Starting at the minimum means the first pulse of a spawned plane grows.
        activatingScaleValue = activatingMinScaleValue;
        // Fixed world positions for the spawned planes. These overwrite any activatingLocation set
        // in the inspector.
        activatingLocation = new Vector3(25.34743f, 32.07547f, 46.39953f);
        plateActivatingLocation = new Vector3(33.85015f, 30.73655f, 65.96337f);

        // Both components must be on this object's grandparent. Update dereferences them and
        // mokoManager every frame.
        playerController = transform.parent.parent.GetComponent<PlayerController>();
        cameraController = mainCam.GetComponent<CameraController>();
        mokoManager = transform.parent.parent.GetComponent<MokoManager>();
		
		texSizeX = 300;
        texSizeY = 300;
		// Centres the prompt horizontally and places its bottom on the screen bottom. At 1920x1080
		// this gives X = 960 - 150 = 810 and Y = 1080 - 300 = 780.
		texPositionX = Screen.width / 2f - texSizeX / 2; 
		texPositionY = Screen.height - texSizeY;

        // Seeds the slider from the current global volume. Update writes the value back every
        // frame.
        volume = SoundManager.volume;

        // Index 2 is used for every menu click sound, so this object needs at least three
        // AudioSource components.
        audioArray = GetComponents<AudioSource>();
    }

    // Code that runs continuously
    void Update()
    {
        // Writing every frame lets changes from the slider or the controller take effect at once.
        SoundManager.volume = volume;
        // A new random pitch between 1 and 3 each frame, so every menu click sounds slightly
        // different.
        tingPitch = UnityEngine.Random.Range(1f, 3f);

        // Sensitivity is kept at 0.1 or more by both input paths, so turn speed stays between 30
        // and 300.
        playerController.turnSpeed = 300 * sensitivity;
        cameraController.camPitchSpeed = 300 * sensitivity;

        // This overwrites the public fields, so clearing isPressurePlate later does not bring back
        // the earlier plane or location.
        if(isPressurePlate)
        {
            activatingPlane = platePlane;
            activatingLocation = plateActivatingLocation;
        }

        Vector3 forward = transform.TransformDirection(Vector3.forward);
        RaycastHit hit;

        // Casts along this object's forward axis, only against the interactable layers and only as
        // far as the manager's activate range.
        if (Physics.Raycast(transform.position, forward, out hit, mokoManager.activateRange, interactable))
        {
            activatableCrosshair = true;
        }
        else
        {
            activatableCrosshair = false;
        }

        // animatingScale is set when a plane is spawned and is not cleared here, so the plane
        // keeps pulsing.
        if (animatingScale)
        {
            myPlaneAnimation(activatingMaxScaleValue, activatingMinScaleValue, rate);
        }

        if (soundMade >= bossAlerted)
        {
            alertedState = 1;
        }


        // Escape or the pause button flips the paused state. ControllerMenuInputNav is told
        // whether gameplay is active.
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetButtonDown("PauseSkipContinue"))
        {
            if (isPaused)
            {
                isPaused = false;
                ControllerMenuInputNav.instance.isInGame = true;
            }
            else if (!isPaused)
            {
                isPaused = true;
                ControllerMenuInputNav.instance.isInGame = false;
            }
        }
        // While not paused, ExitMiniMenu acts only on the first frame after unpausing. The cursor
        // is locked again every frame.
        if(!isPaused)
        {
            ExitMiniMenu();
            Screen.lockCursor = true;
        }
        else if (isPaused)
        {
            // Update still runs with timeScale at 0, so all the menu input below keeps working
            // while paused.
            Pause();
            if (ControllerMenuInputNav.usingController)
            {
                if (!showControls)
                {
                    // ignoreX is true while a slider row is selected. The horizontal axis then
                    // changes that slider's value here.
                    ControllerMenuInputNav.instance.ignoreX = controllerSelected == ButtonOptions.Volume || controllerSelected == ButtonOptions.Sensitivity;
                    if (ControllerMenuInputNav.instance.ignoreX)
                    {
                        float xAxis = Input.GetAxis("ControllerMenuX");

                        // Outside a 0.25 deadzone, each frame steps the value by 0.05 in the
                        // stick's direction. Holding right from 0.5 reaches 1 after 10 frames. The
                        // controller keeps volume at 0.1 or more, while the mouse slider allows 0.
                        if (Mathf.Abs(xAxis) > 0.25f)
                        {
                            switch (controllerSelected)
                            {
                                case ButtonOptions.Volume:
                                    volume = Mathf.Clamp(volume + 0.05f * Mathf.Sign(xAxis), 0.1f, 1f);
                                    break;
                                case ButtonOptions.Sensitivity:
                                    sensitivity = Mathf.Clamp(sensitivity + 0.05f * Mathf.Sign(xAxis), 0.1f, 1f);
                                    break;
                            }
                        }
                    }

                    // controllerDown moves to the previous enum member and controllerUp to the
                    // next. The checks below wrap past either end.
                    if (ControllerMenuInputNav.controllerDown)
                    {
                        controllerSelected--;
                    }
                    else if (ControllerMenuInputNav.controllerUp)
                    {
                        controllerSelected++;
                    }

                    // Stepping up from Quit returns to Volume, and stepping down from Volume goes
                    // to Quit.
                    if (controllerSelected > ButtonOptions.Quit)
                    {
                        controllerSelected = ButtonOptions.Volume;
                    }
                    else if (controllerSelected < ButtonOptions.Volume)
                    {
                        controllerSelected = ButtonOptions.Quit;
                    }

                    // Volume and Sensitivity fall through to default, so selecting a slider row
                    // does nothing.
                    if (Input.GetButtonDown("ControllerMenuSelect"))
                    {
                        switch (controllerSelected)
                        {
                            case ButtonOptions.Controls:
                                HandleControls();
                                break;
                            case ButtonOptions.Back:
                                HandleBack();
                                break;
                            case ButtonOptions.Quit:
                                HandleQuit();
                                break;
                            default:
                                break;
                        }
                    }
                    // The back button resumes play, just like choosing Back.
                    if (Input.GetButtonDown("ControllerMenuBack"))
                    {
                        HandleBack();
                    }
                }
                else if (ControllerMenuInputNav.usingController) 
                {
                    // Navigation on the controls screen, with the same step-and-wrap pattern over
                    // InvertX..Back.
                    if (ControllerMenuInputNav.controllerDown)
                    {
                        ctrl_controllerSelected--;
                    }
                    else if (ControllerMenuInputNav.controllerUp)
                    {
                        ctrl_controllerSelected++;
                    }

                    if (ctrl_controllerSelected > ControlsButtonOptions.Back)
                    {
                        ctrl_controllerSelected = ControlsButtonOptions.InvertX;
                    }
                    else if (ctrl_controllerSelected < ControlsButtonOptions.InvertX)
                    {
                        ctrl_controllerSelected = ControlsButtonOptions.Back;
                    }

                    if (Input.GetButtonDown("ControllerMenuSelect"))
                    {
                        switch (ctrl_controllerSelected)
                        {
                            // These toggles flip the static invert settings kept on MainMenu.
                            case ControlsButtonOptions.InvertX:
                                MainMenu.invertX = !MainMenu.invertX;
                                break;
                            case ControlsButtonOptions.InvertY:
                                MainMenu.invertY = !MainMenu.invertY;
                                break;
                            case ControlsButtonOptions.Back:
                                HandleControlsBack();
                                break;
                            default:
                                break;
                        }
                    }
                }
                else
                {
                    ctrl_controllerSelected = ControlsButtonOptions.None;
                }
            }
            else
            {
                // Clearing the selection keeps the ctrl_ highlight styles from showing for mouse
                // and keyboard users.
                controllerSelected = ButtonOptions.None;
            }

            if (showControls)
            {
                // Any release of the left mouse button while this screen is open, wherever it
                // happens, switches the controls image between PC and controller and plays the
                // click.
                if (Input.GetMouseButtonUp(0) || (Input.GetButtonDown("ControllerMenuSelect") && !ControllerMenuInputNav.usingController))
                {
                    ControlsMenu.isMouseKeyboard = !ControlsMenu.isMouseKeyboard;
                    audioArray[2].pitch = tingPitch;
                    audioArray[2].Play();
                }

                if (Input.GetButtonDown("ControllerMenuBack"))
                {
                    HandleControlsBack();
                }
            }
        }
    }

    // Code that runs for every GUI event
    void OnGUI()
    {
        // activatingPosition is read as fractions of the screen, with y flipped because GUI y
        // grows downward. (0.5, 0.5) lands at the screen centre.
        GUI.Label(new Rect(activatingPosition.x * Screen.width, (1 - activatingPosition.y) * Screen.height, 50, 50), ActivatingTex);
        CrossHair();

        // OnGUI runs once per GUI event, so both the countdown and the pulse of the active prompt
        // can advance several times in a frame. Going from 300 to 350 at 0.25 per call takes 200
        // calls.
        if (tutorialToRun == 1)
        {
            MovementTutorial();
            myGuiAnimation(0.25f, 0.25f, 350f, 350f, 300f, 300f);
        }
        if (tutorialToRun == 2)
        {
            LClickTutorial();
            myGuiAnimation(0.25f, 0.25f, 350f, 350f, 300f, 300f);
        }
        if (tutorialToRun == 3)
        {
            PushTutorial();
            myGuiAnimation(0.25f, 0.25f, 350f, 350f, 300f, 300f);
        }
        if (tutorialToRun == 4)
        {
            PullTutorial();
            myGuiAnimation(0.25f, 0.25f, 350f, 350f, 300f, 300f);
        }
        if (tutorialToRun == 5)
        {
            ShiftTutorial();
            myGuiAnimation(0.25f, 0.25f, 350f, 350f, 300f, 300f);
        }
        if (tutorialToRun == 6)
        {
            SpaceTutorial();
            myGuiAnimation(0.25f, 0.25f, 350f, 350f, 300f, 300f);
        }
        if(tutorialToRun == 7)
        {
            // The button plane must be swapped in before ActivatingTutorial spawns its copy.
            if(isButton)
            {
                activatingPlane = activatingButtonPlane;
            }
            ActivatingTutorial();
            
        }
        if(tutorialToRun == 8)
        {
            
            PlateTutorial();
        }

        // IMGUI draws in call order, so the menu drawn last sits on top of the HUD.
        if (isPaused)
        {
            MiniMenu();
        }
    }
    public void HearSound(float volume)
    {
        // Each call adds its volume to soundMade for about three seconds.
        StartCoroutine(HandleNewSound(volume));
    }

    IEnumerator HandleNewSound(float volume)
    {
        soundMade += volume;

        // WaitForSeconds counts scaled time, so while the game is paused (timeScale 0) the volume
        // stays in the total. Two calls of 10 and 20 give 30, which later drops to 20 and then to
        // 0.
        yield return new WaitForSeconds(3f);

        soundMade -= volume;
    }

    void CrossHair()
    {
        float crossTex = 16;
        // A 16-pixel crosshair centred on screen. At a width of 1920, posX = 960 - 8 = 952.
        float posX = Screen.width / 2 - crossTex / 2;
        float posY = Screen.height / 2 - crossTex / 2;

        GUI.DrawTexture(new Rect(posX, posY, crossTex, crossTex), crosshairImage);

        if (activatableCrosshair)
        {
            // The activatable image is drawn over the base crosshair rather than in its place.
            GUI.DrawTexture(new Rect(posX, posY, crossTex, crossTex), activatableImage);
        }
    }

    /// <summary>
    /// Shows the throw prompt in the current input mode and counts down only while it is visible. A
    /// timeout, a left click or interact hides it and refills the shared timer.
    /// </summary>
    void LClickTutorial()
    {
        if (showLClick)
        {
            timerTime -= Time.deltaTime;

            if(ControlsMenu.isMouseKeyboard)
            {
                GUI.Label(new Rect(texPositionX, texPositionY, texSizeX, texSizeY), LClickTex);
            }
            else
            {
                GUI.Label(new Rect(texPositionX, texPositionY, texSizeX, texSizeY), LClickTexXbox);
            }
        }

        if (timerTime <= 0 || Input.GetMouseButton(0) || PlayerInput.GetInteract())
        {
            showLClick = false;

            onlyOnceThrow = false;
            timerTime = maxTimerTime;
        }
    }

    void ShiftTutorial()
    {
        // This prompt needs both its show flag and its onlyOnce flag. The end check runs even
        // after the prompt is hidden and refills timerTime whenever sprint is pressed.
        if (showShift && onlyOnceShift)
        {
            timerTime -= Time.deltaTime;

            if(ControlsMenu.isMouseKeyboard)
            {
                GUI.Label(new Rect(texPositionX, texPositionY, texSizeX, texSizeY), ShiftTex);
            }
            else
            {
                GUI.Label(new Rect(texPositionX, texPositionY, texSizeX, texSizeY), ShiftTexXbox);
            }
        }

        if (timerTime <= 0 || PlayerInput.GetSprint())
        {
            showShift = false;

            onlyOnceShift = false;
            timerTime = maxTimerTime;
        }
    }

    void SpaceTutorial()
    {
        if (showSpace && onlyOnceJump)
        {
            timerTime -= Time.deltaTime;

            if(ControlsMenu.isMouseKeyboard)
            {
                GUI.Label(new Rect(texPositionX, texPositionY, texSizeX, texSizeY), SpaceTex);
            }
            else
            {
                GUI.Label(new Rect(texPositionX, texPositionY, texSizeX, texSizeY), SpaceTexXbox);
            }
        }

        // Either the Space key or the Jump button ends this prompt.
        if (timerTime <= 0 || Input.GetKey(KeyCode.Space) || Input.GetButton("Jump"))
        {
            showSpace = false;

            onlyOnceJump = false;
            timerTime = maxTimerTime;
        }
    }

    void MovementTutorial()
    {
        if (showMovement && onlyOnceMovement)
        {
            timerTime -= Time.deltaTime;

            if(ControlsMenu.isMouseKeyboard)
            {
                GUI.Label(new Rect(texPositionX, texPositionY, texSizeX, texSizeY), MovementTex);
            }
            else
            {
                GUI.Label(new Rect(texPositionX, texPositionY, texSizeX, texSizeY), MovementTexXbox);
            }
        }

        // WASD or any axis movement of 0.01 or more ends the movement prompt.
        if (timerTime <= 0 || Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.D) || Mathf.Abs(Input.GetAxis("Horizontal")) >= .01f || Mathf.Abs(Input.GetAxis("Vertical")) >= .01f)
        {
            showMovement = false;

            onlyOnceMovement = false;
            timerTime = maxTimerTime;
        }
    }

    void PushTutorial()
    {
        if (showPush && onlyOncePush)
        {
            timerTime -= Time.deltaTime;

            if(ControlsMenu.isMouseKeyboard)
            {
                GUI.Label(new Rect(texPositionX, texPositionY, texSizeX, texSizeY), PushTex);
            }
            else
            {
                GUI.Label(new Rect(texPositionX, texPositionY, texSizeX, texSizeY), PushTexXbox);
            }
        }

        if (timerTime <= 0 || Input.GetMouseButton(0) || PlayerInput.GetInteract())
        {
            showPush = false;


            onlyOncePush = false;
            timerTime = maxTimerTime;
        }
    }

    /// <summary>
    /// Only the timeout ends this prompt, and it always uses the PC texture, whatever the input
    /// mode.
    /// </summary>
    void PullTutorial()
    {
        if (showPull)
        {
            timerTime -= Time.deltaTime;
            
            GUI.Label(new Rect(texPositionX, texPositionY, texSizeX, texSizeY), PullTex);
        }

        if (timerTime <= 0)
        {
            showPull = false;
            timerTime = maxTimerTime;
        }
    }

    /// <summary>
    /// Spawns one copy of activatingPlane and records its base scale for myPlaneAnimation. If the
    /// plane is null, it tries again on each call until it spawns or the timer runs out. Nothing is
    /// drawn with GUI here.
    /// </summary>
    void ActivatingTutorial()
    {
        if (showActivating && onlyOnceActivating)
        {
            timerTime -= Time.deltaTime;

            if(instantiateOnce)
            {
                if (activatingPlane)
                {
                    activatingObj = Instantiate(activatingPlane, activatingLocation, activatingPlane.transform.rotation) as GameObject;
                    activatingLocalScale = activatingObj.transform.localScale;
                    animatingScale = true;
                    instantiateOnce = false;
                    onlyOnceActivating = false;
                }
            }
                
        }

        if (timerTime <= 0)
        {
            showActivating = false;
            timerTime = maxTimerTime;
        }
    }

    void PlateTutorial()
    {
        if (showActivating && onlyOnceActivating)
        {
            timerTime -= Time.deltaTime;

            if (instantiateOnce)
            {
                if (platePlane)
                {
                    // Assigns the clone to activatingObj as well, because myPlaneAnimation
                    // animates only activatingObj.
                    activatingObj = plateActivatingObj = Instantiate(platePlane, plateActivatingLocation, platePlane.transform.rotation) as GameObject;
                    activatingLocalScale = plateActivatingObj.transform.localScale;
                    animatingScale = true;
                    instantiateOnce = false;
                    onlyOnceActivating = false;
                }
            }

        }

        if (timerTime <= 0)
        {
            showActivating = false;
            timerTime = maxTimerTime;
        }
    }

    /// <summary>
    /// Ping-pong between the minimum and maximum sizes: grow by the rate until either axis reaches
    /// the maximum, clamp, then shrink until either axis reaches the minimum.
    /// </summary>
    void myGuiAnimation(float rateX, float rateY, float maxSizeX, float maxSizeY, float minSizeX, float minSizeY)
    {
        if(!upGui)
        {
            texSizeX += rateX;
            texSizeY += rateY;

            if(texSizeX >= maxSizeX || texSizeY >= maxSizeY)
            {
                texSizeX = maxSizeX;
                texSizeY = maxSizeY;
                upGui = true;
            }
        }
        if(upGui)
        {
            texSizeX -= rateX;
            texSizeY -= rateY;

            if (texSizeX <= minSizeX || texSizeY <= minSizeY)
            {
                texSizeX = minSizeX;
                texSizeY = minSizeY;
                upGui = false;
            }
        }
    }

    /// <summary>
    /// Scales the spawned object to base scale times activatingScaleValue and spins it by that many
    /// degrees, changing spin direction with each phase. rate is the number of seconds per unit of
    /// scale: with rate 2, min 0.5 and max 1.5, each phase lasts 2 seconds. deltaTime is 0 while
    /// paused, so the scale freezes.
    /// </summary>
    void myPlaneAnimation(float maxSize, float minSize, float rate)
    {
        if(activatingObj)
        {
            if (!upPlane)
            {
                activatingObj.transform.localScale = activatingLocalScale * activatingScaleValue;

                activatingObj.transform.Rotate(Vector3.up, activatingScaleValue);

                activatingScaleValue += Time.deltaTime / rate;
                if (activatingScaleValue >= maxSize)
                {
                    activatingScaleValue = maxSize;
                    upPlane = true;
                }
            }
            if (upPlane)
            {
                activatingObj.transform.localScale = activatingLocalScale * activatingScaleValue;

                activatingObj.transform.Rotate(Vector3.down, activatingScaleValue);

                activatingScaleValue -= Time.deltaTime / rate;
                if (activatingScaleValue <= minSize)
                {
                    activatingScaleValue = minSize;
                    upPlane = false;
                }
            }
        }
    }

    void SoundBar()
    {
        // Keeps soundMade between 0 and 100.
        if(soundMade > 100)
        {
            soundMade = 100;
        }

        if(soundMade < 0)
        {
            soundMade = 0;
        }
    }

    void Pause()
    {
        // Called on every paused frame from Update. The flag lets ExitMiniMenu undo this exactly
        // once.
        Time.timeScale = 0f;
        exitPauseOnce = true;
    }

    void MiniMenu()
    {
        // Controls screen: the image is centred, and below it, after a gap of 5% of screen height,
        // a row holds the invert X, invert Y and back buttons.
        if (showControls)
        {
            GUIStyle controlsSelector;

            Texture2D ctrlImage = ControlsMenu.isMouseKeyboard ? controlsPC : controlsXbox;

            Rect scLoc = new Rect(Screen.width / 2 - ctrlImage.width / 2, Screen.height / 2 - ctrlImage.height / 2, ctrlImage.width, ctrlImage.height);

            GUI.DrawTexture(scLoc, ctrlImage);

            scLoc.y += ctrlImage.height + Screen.height * 0.05f;
            // At width 1920: 960 is not below 576, so x = 480 and width = max(960, 576) = 960. At
            // width 1000: x = 500 - 288 = 212 and width = 576.
            scLoc.x = Screen.width * 0.5f < 576 ? Screen.width * 0.5f - 288 : Screen.width * 0.25f;
            scLoc.width = Mathf.Max(Screen.width - scLoc.x * 2, 576);

            GUILayout.BeginArea(scLoc);
            GUILayout.BeginHorizontal();

            controlsSelector = ControllerMenuInputNav.usingController && ctrl_controllerSelected == ControlsButtonOptions.InvertX ? ctrl_invertX : invertX;
            GUIStyle cSelector = ControllerMenuInputNav.usingController && ctrl_controllerSelected == ControlsButtonOptions.InvertX ? ctrl_invertXCheck : invertXCheck;
            // The checked style shows when the setting is on, and the ctrl_ variant shows when the
            // controller has this button selected.
            if (GUILayout.Button(string.Empty, MainMenu.invertX ? cSelector : controlsSelector))
            {
                MainMenu.invertX = !MainMenu.invertX;
            }

            GUILayout.FlexibleSpace();

            controlsSelector = ControllerMenuInputNav.usingController && ctrl_controllerSelected == ControlsButtonOptions.InvertY ? ctrl_invertY : invertY;
            cSelector = ControllerMenuInputNav.usingController && ctrl_controllerSelected == ControlsButtonOptions.InvertY ? ctrl_invertYCheck : invertYCheck;
            if (GUILayout.Button(string.Empty, MainMenu.invertY ? cSelector : controlsSelector))
            {
                MainMenu.invertY = !MainMenu.invertY;
            }

            GUILayout.FlexibleSpace();

            controlsSelector = ControllerMenuInputNav.usingController && ctrl_controllerSelected == ControlsButtonOptions.Back ? ctrl_backStyle : backStyle;
            if (GUILayout.Button(string.Empty, controlsSelector))
            {
                HandleControlsBack();
            }

            GUILayout.EndHorizontal();
            GUILayout.EndArea();
        }
        else
        {
            // Main pause panel: flexible spaces centre one vertical column holding volume,
            // sensitivity, controls, back and quit.
            GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
            GUILayout.FlexibleSpace();
            GUILayout.FlexibleSpace();
            GUILayout.FlexibleSpace();
            GUILayout.BeginVertical();

            GUILayout.FlexibleSpace();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label(string.Empty, volumeStyle);
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            // Assigning GUI.skin styles changes the active skin, so every later slider in this GUI
            // pass uses these styles until they are changed again.
            GUI.skin.horizontalSlider = volumeSliderStyle;
            GUI.skin.horizontalSliderThumb = ControllerMenuInputNav.usingController && controllerSelected == ButtonOptions.Volume ? ctrl_volumeThumbStyle : volumeThumbStyle;
            volume = GUILayout.HorizontalSlider(volume, 0f, 1f);
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();

            GUILayout.FlexibleSpace();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label(string.Empty, sensitivityStyle);
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUI.skin.horizontalSlider = sensitivitySliderStyle;
            GUI.skin.horizontalSliderThumb = ControllerMenuInputNav.usingController && controllerSelected == ButtonOptions.Sensitivity ? ctrl_sensitivityThumbStyle : sensitivityThumbStyle;
            // The sensitivity slider starts at 0.1, which matches the controller clamp, so turn
            // speed never reaches zero.
            sensitivity = GUILayout.HorizontalSlider(sensitivity, 0.1f, 1f);
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();

            GUILayout.FlexibleSpace();

            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUIStyle controllerSelector = ControllerMenuInputNav.usingController && controllerSelected == ButtonOptions.Controls ? ctrl_controlsStyle : controlsStyle;
            if (GUILayout.Button(string.Empty, controllerSelector))
            {
                HandleControls();
            }
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();

            GUILayout.FlexibleSpace();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            controllerSelector = ControllerMenuInputNav.usingController && controllerSelected == ButtonOptions.Back ? ctrl_backStyle : backStyle;
            if (GUILayout.Button(string.Empty, controllerSelector))
            {
                // The same action as HandleBack: resume without loading a level.
                StartCoroutine(PlaySoundBeforeMenu());
            }
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();

            GUILayout.FlexibleSpace();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            controllerSelector = ControllerMenuInputNav.usingController && controllerSelected == ButtonOptions.Quit ? ctrl_quitStyle : quitStyle;
            if (GUILayout.Button(string.Empty, controllerSelector))
            {
                HandleQuit();
            }
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();

            GUILayout.FlexibleSpace();

            GUILayout.EndVertical();
            GUILayout.FlexibleSpace();
            GUILayout.FlexibleSpace();
            GUILayout.FlexibleSpace();

            GUILayout.EndArea();
        }
    }

    void ExitMiniMenu()
    {
        if(exitPauseOnce)
        {
            // Also closes the controls screen, so the next pause opens on the main panel.
            Time.timeScale = 1;
            exitPauseOnce = false;
            showControls = false;
        }
    }

    /// <summary>
    /// Plays the click, resumes time and unpauses at once, then loads the level after one second if
    /// one is named. timeScale must be set back to 1 before the wait, or the scaled one-second wait
    /// would never finish.
    /// </summary>
    IEnumerator PlaySoundBeforeMenu(string levelToLoad = null)
    {
        audioArray[2].pitch = tingPitch;
        audioArray[2].Play();
        Time.timeScale = 1;
        // Clearing isPaused makes the next Update call ExitMiniMenu, which also closes the
        // controls screen.
        isPaused = false;

        yield return new WaitForSeconds(1);
        if(levelToLoad != null)
        {
            Application.LoadLevel(levelToLoad);
            levelToLoad = null;
        }
    }

    void HandleControls()
    {
        // Both images are needed because MiniMenu picks one of them by input mode and reads its
        // size. Without them the screen does not open.
        if (!controlsPC || !controlsXbox)
        {
            Debug.LogError("NO CONTROLS IMAGES ON PULSEGUI");
        }
        else
        {
            showControls = true;
            audioArray[2].pitch = tingPitch;
            audioArray[2].Play();
        }
    }

    void HandleControlsBack()
    {
        showControls = false;
        audioArray[2].pitch = tingPitch;
        audioArray[2].Play();
    }

    void HandleBack()
    {
        StartCoroutine(PlaySoundBeforeMenu());
    }

    void HandleQuit()
    {
        // The metric is sent only when Playtomic.API is set. The main menu scene loads after the
        // one-second delay in PlaySoundBeforeMenu.
        if(Playtomic.API)
        {
            Playtomic.Log.CustomMetric(Application.loadedLevelName + "_QuitToMenu");
        }
        StartCoroutine(PlaySoundBeforeMenu("MainMenuPulse"));
    }
}
