/*
 * Runs the title screen: during the opening movie it stays fully opaque and lets the player skip,
 * then draws Play, Controls, Credits and Quit buttons and, in GDC mode, a Demo button that plays a
 * looping movie. Mouse clicks in OnGUI and controller selection in Update call the same Handle
 * methods, which play a ting at the random pitch picked each frame, start the source animation,
 * log a Playtomic metric when the API is up and ask GUIFade to switch screens. Its instance,
 * audioArray, tingPitch and sourceObj are also read by LevelSelect.
 */
using UnityEngine;

public class MainMenu : BaseGUI
{
    /// <summary>
    /// Navigation adds or subtracts one, so this order is the up/down order; Demo is reachable only
    /// when isGDC is set.
    /// </summary>
    enum ButtonOptions : int { None, Play, Controls, Credits, Quit, Demo };

    /// <summary>
    /// Static flags outlive scene loads; PRESENATION and isGDC turn off stat tracking, and
    /// PRESENATION also skips the intro cinematic in LevelSelect.
    /// </summary>
    public static bool PRESENATION = false;
    public static bool invertX = false;
    public static bool invertY = false;

    private static MainMenu _instance;
    /// <summary>
    /// Filled in Start from this object's AudioSource components; index 0 is muted for the demo
    /// movie and index 1 plays the ting, so at least two are needed.
    /// </summary>
    public AudioSource[] audioArray;
    public GUIStyle playStyle;
    public GUIStyle optionsStyle;
    public GUIStyle creditsStyle;
    public GUIStyle pellaTraStyle;
    public GUIStyle quitStyle;
    public GUIStyle sssStyle;
    public GUIStyle demoStyle;

    private GUITexture testture;
    private Color guiColor;
    public GameObject sourceObj;
    public Rect r;
    
    /// <summary>
    /// Re-rolled every frame in Update between 1 and 3; each ting uses the value from the frame it
    /// fires in.
    /// </summary>
    public float tingPitch;
    
    
    private MainMenu mainMenu;
    private OptionsMenu optionsMenu;

    public string hoverString;

    public GUIContent guiContent;

    /// <summary>
    /// Static, so it survives returning to this scene; once LevelSelect sets it, Start no longer
    /// starts Playtomic.
    /// </summary>
    public static bool playedOnce = false;

    public bool statTracking;
    /// <summary>
    /// While true the menu stays fully opaque but draws no buttons.
    /// </summary>
    public bool isMoviePlaying = true;

    public static bool isGDC = false;
    private MovieTexture gdcMovie;
    public GameObject gdcMovieObj;
    public bool isGDCMoviePlaying = false;
    public GameObject dusts;

    public GameObject sourceAnim;

    ButtonOptions controllerSelected = ButtonOptions.None;
    public GUIStyle ctrlPlayStyle;
    public GUIStyle ctrlOptionsStyle;
    public GUIStyle ctrlCreditsStyle;
    public GUIStyle ctrlPellaTraStyle;
    public GUIStyle ctrlQuitStyle;
    public GUIStyle ctrlDemoStyle;

    public static MainMenu instance
    {
        get {
            if(_instance)
                return _instance;

            Debug.LogError( "MainMenu does not exist." );
            return null;
        }   
    }

    void Start()
    {
        _instance = this;
        audioArray = GetComponents<AudioSource>();
        // The cursor is unlocked so the menu buttons can be clicked with the mouse.
        Screen.lockCursor = false;
        
        guiColor = GUI.color;
        // The counter on MokoManager is cleared each time the main menu starts.
        MokoManager.numMokosFromLastLevel = 0;
        
       // Presentation and GDC modes override whatever statTracking value was set in the inspector.
       if(PRESENATION || isGDC) {
                statTracking = false;
            }
        
        // Analytics start and log a view only on the first visit in a session, because playedOnce
        // is static.
        if( !playedOnce && statTracking ) {
            Playtomic.Initialize( 0, "YOUR_PLAYTOMIC_GUID", "YOUR_PLAYTOMIC_API_KEY" );
            Playtomic.Log.View();
        }
        
        if(isGDC) {
            // The movie texture comes from the demo object's material and loops until the skip or
            // back button in Update stops it.
            gdcMovie = gdcMovieObj.renderer.material.mainTexture as MovieTexture;
            gdcMovie.loop = true;
        }
    }
    
    void Update()
    {
        //music random pitch
        tingPitch = Random.Range( 1.0f, 3.0f );
        
        if( isMoviePlaying ) {
 
            // Forced to 1 every frame so a fade cannot hide the menu while the opening movie runs.
            opacity = 1.0f;
            
            if( Input.GetButtonDown( "PauseSkipContinue" ) ) {
                Movie.instance.movie.Stop();

                // Jumping each animation state to the ten-second mark moves the source animation
                // on as if the movie had played out.
                foreach( AnimationState _state in sourceAnim.animation ) {
                    _state.time = 10.0f;    
                }
                
            }
            
        }
        
        if( isGDCMoviePlaying ) {
         
            if( Input.GetButtonDown( "PauseSkipContinue" ) || Input.GetButtonDown( "ControllerMenuBack" ) ) {
                // Undoes HandleDemo step by step: music back to full volume, movie stopped and
                // hidden, the 180-degree turn reversed and the dust particles restarted.
                audioArray[0].volume = 1.0f;
                gdcMovie.Stop();
                gdcMovieObj.renderer.enabled = false;
                
                isGDCMoviePlaying = false;
                        
                transform.RotateAroundLocal( Vector3.up, -180.0f );
                
                //play all of the dusts
                foreach( ParticleSystem dust in dusts.GetComponentsInChildren<ParticleSystem>() ) {
                    dust.Play();    
                }
           }
        }
        
        // Unlike LevelSelect, controller navigation waits for full opacity, so input during a fade
        // is ignored.
        if( opacity >= 0.999f ) {

            if( ControllerMenuInputNav.usingController ) {
                //is using controller to navigate menus

                //handle up and down input
                if( ControllerMenuInputNav.controllerDown ) {
                    //no wrap around case                    
                    controllerSelected--;
                } else if ( ControllerMenuInputNav.controllerUp ) {
                    //no wrap around case
                    controllerSelected++;
                }    

                //keep bounds for wrap around    
                ButtonOptions lastOption = isGDC ? ButtonOptions.Demo : ButtonOptions.Quit;
                // Example outside GDC mode: up from Quit (4) gives 5, above lastOption, so it
                // wraps to Play; down from Play or None gives a value below Play and wraps to
                // Quit.
                if( controllerSelected > lastOption ) {
                    controllerSelected = ButtonOptions.Play;
                } else if ( controllerSelected < ButtonOptions.Play ) {
                    controllerSelected = lastOption;
                }       

                //select button            
                if( Input.GetButtonDown( "ControllerMenuSelect" ) ) {
                    
                    switch( controllerSelected ) {
                        
                        case ButtonOptions.Play:
                            HandlePlay();
                            break;
                        
                        case ButtonOptions.Controls:
                            HandleOptions();
                            break;

                        case ButtonOptions.Credits:
                            HandleCredits();
                            break;

                        case ButtonOptions.Quit:
                            HandleQuit();
                            break;

                        case ButtonOptions.Demo:
                            HandleDemo();
                            break;
                    }
                }
            } else {
                controllerSelected = ButtonOptions.None;
            }
        }        
    }

    void OnGUI()
    {
        // No buttons are drawn while either movie plays; the four main buttons each sit in their
        // own centred row, separated by flexible spaces.
        if ( opacity > 0.0001f && !isMoviePlaying && !isGDCMoviePlaying) {
            guiColor.a = opacity;
            GUI.color = guiColor;
            GUILayout.BeginArea( new Rect( 0, 0, Screen.width, Screen.height ) );
       
            GUILayout.FlexibleSpace();
        
            GUILayout.BeginVertical();
            {            
                GUILayout.FlexibleSpace();
                GUILayout.BeginHorizontal();
                GUILayout.FlexibleSpace();

                GUIStyle levelStyle = ( ControllerMenuInputNav.usingController && controllerSelected == ButtonOptions.Play ) ? ctrlPlayStyle : playStyle;
                if( GUILayout.Button( string.Empty, levelStyle ) && opacity >= 0.999f ) {
                   HandlePlay();
                }
            
                GUILayout.FlexibleSpace();
                GUILayout.EndHorizontal();   
                GUILayout.FlexibleSpace();
                GUILayout.BeginHorizontal();
                GUILayout.FlexibleSpace();            
            
                levelStyle = ( ControllerMenuInputNav.usingController && controllerSelected == ButtonOptions.Controls ) ? ctrlOptionsStyle : optionsStyle;
                if( GUILayout.Button( string.Empty, levelStyle ) && opacity >= 0.999f )  {
                   HandleOptions();
                }            
                
                GUILayout.FlexibleSpace();
                GUILayout.EndHorizontal();    
                GUILayout.FlexibleSpace();
                GUILayout.BeginHorizontal();
                GUILayout.FlexibleSpace();
            
                levelStyle = ( ControllerMenuInputNav.usingController && controllerSelected == ButtonOptions.Credits ) ? ctrlCreditsStyle : creditsStyle;
                if( GUILayout.Button( string.Empty, levelStyle ) && opacity >= 0.999f ) {
                    HandleCredits();
                }    
                
                GUILayout.FlexibleSpace();
                GUILayout.EndHorizontal();
                GUILayout.FlexibleSpace();
                GUILayout.BeginHorizontal();
                GUILayout.FlexibleSpace();
            
                levelStyle = ( ControllerMenuInputNav.usingController && controllerSelected == ButtonOptions.Quit ) ? ctrlQuitStyle : quitStyle;
                if( GUILayout.Button( string.Empty, levelStyle ) && opacity >= 0.999f ) {
                    HandleQuit();
                }    
                
                GUILayout.FlexibleSpace();
                GUILayout.EndHorizontal();
                GUILayout.FlexibleSpace();
            }        
            GUILayout.EndVertical();
       
            GUILayout.FlexibleSpace();
       
            GUILayout.EndArea();

            // The demo area starts 300 pixels from the right edge and, in GDC mode, 160 pixels
            // above the bottom; otherwise the area stays empty.
            GUILayout.BeginArea( new Rect( Screen.width - 300, Screen.height - (isGDC ? 160f : 80f),
            						Screen.width,Screen.height));

            if(isGDC) {
                GUILayout.Space(Screen.height*0.05f);
                GUIStyle levelStyle = ( ControllerMenuInputNav.usingController && controllerSelected == ButtonOptions.Demo ) ? ctrlDemoStyle : demoStyle;
                // Unlike the other buttons, this click is not gated on opacity.
                if( GUILayout.Button( string.Empty, levelStyle ) ) {
                    HandleDemo();
                }
            }
            GUILayout.EndArea();
        }
    }
    
    /// <summary>
    /// Each handler pulses, plays the ting at tingPitch, plays sourceObj's animation, sets
    /// MainMenuSourceOut back to normal speed, logs a metric when Playtomic.API is set and asks
    /// GUIFade to change to its target screen.
    /// </summary>
    void HandlePlay()
    {
        Pulse();

        audioArray[1].pitch = tingPitch;
        audioArray[1].Play();
        sourceObj.animation.Play();
        
        instance.sourceObj.animation[ "MainMenuSourceOut" ].speed = 1;
        
        if( Playtomic.API ) {
            Playtomic.Log.CustomMetric("Menu_LevelSelect");
        }

        GUIFade.instance.ChangeScreen( instance, LevelSelect.instance );
    }

    void HandleOptions()
    {
        Pulse();

        audioArray[1].pitch = tingPitch;
        audioArray[1].Play();
        sourceObj.animation.Play();
        
        instance.sourceObj.animation[ "MainMenuSourceOut" ].speed = 1;
        
        if( Playtomic.API ) {
            Playtomic.Log.CustomMetric("Menu_Controls");
        }
        
        GUIFade.instance.ChangeScreen( instance, ControlsMenu.instance );
    }
    
    void HandleCredits()
    {
        sourceObj.animation.Play();
        
        Pulse();

        audioArray[1].pitch = tingPitch;
        audioArray[1].Play();
        
        instance.sourceObj.animation[ "MainMenuSourceOut" ].speed = 1;
        
        // Resets the credits to their first texture so each visit starts from the beginning.
        CreditsMenu.instance.textureCreditsIndex = 0;
        
        if( Playtomic.API ) {
            Playtomic.Log.CustomMetric("Menu_Credits");
        }
        
        GUIFade.instance.ChangeScreen( instance, CreditsMenu.instance );
    }
    
    void HandleQuit()
    {
        sourceObj.animation.Play();
        
        Pulse();

        audioArray[1].pitch = tingPitch;
        audioArray[1].Play();
        
        instance.sourceObj.animation[ "MainMenuSourceOut" ].speed = 1;
        
        if( Playtomic.API ) {
            Playtomic.Log.CustomMetric("Menu_Quit");
        }

        GUIFade.instance.ChangeScreen( instance, QuitScreen.instance );
        // WaitFor is started by name on QuitScreen's component, so the coroutine runs there rather
        // than on this menu.
        QuitScreen.instance.StartCoroutine("WaitFor");
    }

    /// <summary>
    /// Mutes audioArray[0], plays and shows the demo movie, turns this object 180 degrees, and
    /// stops and clears every dust particle system under dusts; reachable only in GDC mode, the
    /// only case where gdcMovie is set.
    /// </summary>
    void HandleDemo()
    {
       audioArray[0].volume = 0.0f;
        gdcMovie.Play();
        gdcMovieObj.renderer.enabled = true;
        isGDCMoviePlaying = true;
         
        transform.RotateAroundLocal( Vector3.up, 180.0f );
        //stop all of the dusts
        foreach( ParticleSystem dust in dusts.GetComponentsInChildren<ParticleSystem>() ) {
            dust.Stop();
            dust.Clear();    
        }    
    }
}
