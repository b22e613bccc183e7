/*
 * Drives the level-select screen: it draws image-only buttons for eight scenes and a back button,
 * lets a mouse or controller pick one, then fades to the headphones screen, swoops the camera and
 * loads the chosen scene after a delay. Update handles controller navigation and the cinematic
 * skip, while OnGUI draws the buttons and handles clicks, and both funnel into LoadLevel or
 * HandleBack. LoadLevel starts the WaitFor coroutine, which either waits five seconds or, for the
 * intro when no cinematic has run, hands off to isMovieFinished, whose 25-second wait the skip
 * button in Update can cut short. Sound, pitch and animation come from the MainMenu singleton, so
 * that menu must exist while this one is used.
 */
using UnityEngine;
using System.Collections;

public class LevelSelect : BaseGUI 
{
    /// <summary>
    /// Scene names passed to Application.LoadLevel; each must match a scene included in the build.
    /// </summary>
    private const string introName = "L1_Intro_BAKE";
    private const string oneName = "L1_P1a_BAKE";
    private const string twoName = "L1_P1b_BAKE";
    private const string threeName = "L1_P2a_BAKE";
    private const string fourName = "L1_P2b_BAKE";
    private const string fiveName = "L1_P3a_BAKE";
    private const string sixName = "L1_P3b_BAKE";
    private const string outroName = "L1_Outro_BAKE";


    /// <summary>
    /// Set in Start and read through the instance property, so the property yields null before this
    /// object's Start has run.
    /// </summary>
    private static LevelSelect _instance;
    /// <summary>
    /// Normal-look styles for the eight level buttons and the back button; buttons draw no text, so
    /// each style's images are the whole button.
    /// </summary>
    public GUIStyle introStyle;
    public GUIStyle p1aStyle;
    public GUIStyle p1bStyle;
    public GUIStyle p2aStyle;
    public GUIStyle p2bStyle;
    public GUIStyle p3aStyle;
    public GUIStyle p3bStyle;
    public GUIStyle outroStyle;
    public GUIStyle backStyle;

    /// <summary>
    /// Set only when the intro is chosen; WaitFor reads it to decide whether to start the 25-second
    /// cinematic wait.
    /// </summary>
    bool isIntro;
    /// <summary>
    /// Copy of GUI.color taken in Start; OnGUI overwrites only its alpha with opacity, so the menu
    /// fades without changing tint.
    /// </summary>
    Color guiColor; 

    /// <summary>
    /// Order matters: navigation steps through these values by adding or subtracting one, Intro to
    /// Back is the wrap range, and None means nothing is highlighted.
    /// </summary>
    enum ButtonOptions : int { None, Intro, One, Two, Three, Four, Five, Six, Outro, Back };

    ButtonOptions controllerSelected = ButtonOptions.None;
    /// <summary>
    /// Highlighted styles, swapped in for the matching normal style when a controller is in use and
    /// that option is controllerSelected.
    /// </summary>
    public GUIStyle ctrlIntroStyle;
    public GUIStyle ctrlP1aStyle;
    public GUIStyle ctrlP1bStyle;
    public GUIStyle ctrlP2aStyle;
    public GUIStyle ctrlP2bStyle;
    public GUIStyle ctrlP3aStyle;
    public GUIStyle ctrlP3bStyle;
    public GUIStyle ctrlOutroStyle;
    public GUIStyle ctrlBackStyle;

    /// <summary>
    /// While true, the skip button in Update loads endCinematicLevelToLoad at once instead of
    /// waiting out isMovieFinished.
    /// </summary>
    bool isCinematicPlaying = false;
    string endCinematicLevelToLoad = string.Empty;

    public static LevelSelect instance
    {
        get {
            // Unity objects convert to false when unassigned or destroyed, so in those cases this
            // logs an error and returns null.
            if(_instance)
                return _instance;

            Debug.LogError( "LevelSelect does not exist." );
            return null;
        }   
    }

    void Start()
    {
        _instance = this;
        Debug.Log( "LEVEL SELECT" );
        // WaitForSeconds runs on scaled time, so a timeScale of zero left over from elsewhere
        // would stall the level-load waits.
        Time.timeScale = 1;
        
        guiColor = GUI.color;
    }

    void Update()
    {                

        // The skip takes priority over menu input; StopAllCoroutines cancels the pending 25-second
        // wait before the scene is loaded directly.
        if( isCinematicPlaying && Input.GetButtonDown( "PauseSkipContinue" ) ) {
            StopAllCoroutines();
            isCinematicPlaying = false;
            Application.LoadLevel( endCinematicLevelToLoad );

        } else if ( opacity > 0.0001f ) {

            // Runs while the screen is at least faintly visible; navigation and the back button
            // work during a fade, but selecting a level needs opacity of at least 0.999.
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
                if( controllerSelected > ButtonOptions.Back ) {
                    // Wrap around: stepping up past Back (9) lands on Intro, and stepping down
                    // from Intro or from None (0) gives a value below Intro, which lands on Back.
                    controllerSelected = ButtonOptions.Intro;
                } else if ( controllerSelected < ButtonOptions.Intro ) {
                    controllerSelected = ButtonOptions.Back;
                }
                
                //select button            
                if( Input.GetButtonDown( "ControllerMenuSelect" ) && opacity >= 0.999f ) {
                    
                    // Each level option maps to one scene name; only Intro also sets isIntro.
                    switch( controllerSelected ) {
                        case ButtonOptions.Intro:
                            isIntro = true;
                            LoadLevel( introName );
                            break;
                        
                        case ButtonOptions.One:
                            LoadLevel( oneName );
                            break;

                        case ButtonOptions.Two:
                            LoadLevel( twoName );
                            break;

                        case ButtonOptions.Three:
                            LoadLevel( threeName );
                            break;

                        case ButtonOptions.Four:
                            LoadLevel( fourName );
                            break;

                        case ButtonOptions.Five:
                            LoadLevel( fiveName );
                            break;

                        case ButtonOptions.Six:
                            LoadLevel( sixName );
                            break;

                        case ButtonOptions.Outro:
                            LoadLevel( outroName );
                            break;

                        case ButtonOptions.Back:
                            HandleBack();
                            break;
                    }
                } else if( Input.GetButtonDown( "ControllerMenuBack" ) ) {
                    // The controller back button returns to the main menu whatever option is
                    // highlighted.
                    HandleBack();
                }
            } else {
                // Clearing the highlight means a later switch to the controller starts from None,
                // so the first up press lands on Intro and the first down press on Back.
                controllerSelected = ButtonOptions.None;
            }
        }
    }

    void OnGUI()
    {
         // Draws nothing once faded out; clicks act only at full opacity, so buttons shown
         // mid-fade ignore clicks.
         if ( opacity > 0.0001f ) {
            guiColor.a = opacity;
            GUI.color = guiColor;
            // First full-screen area holds the top row: the intro and the first three levels,
            // spread by flexible spaces between and around them.
            GUILayout.BeginArea( new Rect( 0, 0, Screen.width, Screen.height ) );
        
            GUILayout.FlexibleSpace();
        
            GUILayout.BeginVertical();
            {            
                GUILayout.BeginHorizontal();        
                GUILayout.FlexibleSpace();    
                GUILayout.FlexibleSpace();
            
                GUIStyle levelStyle = ( ControllerMenuInputNav.usingController && controllerSelected == ButtonOptions.Intro ) ? ctrlIntroStyle : introStyle;
                // GUILayout.Button returns true only on the GUI event where the click completes,
                // so LoadLevel runs once per click.
                if( GUILayout.Button( string.Empty, levelStyle ) && opacity >= 0.999f ) {
                    isIntro = true;
                    LoadLevel( introName );
                }
                
                GUILayout.FlexibleSpace();
        
                levelStyle = ( ControllerMenuInputNav.usingController && controllerSelected == ButtonOptions.One ) ? ctrlP1aStyle : p1aStyle;
                if( GUILayout.Button( string.Empty, levelStyle ) && opacity >= 0.999f ) {
                    LoadLevel( oneName );
                }
            
                GUILayout.FlexibleSpace();
            
                levelStyle = ( ControllerMenuInputNav.usingController && controllerSelected == ButtonOptions.Two ) ? ctrlP1bStyle : p1bStyle;
                if( GUILayout.Button( string.Empty, levelStyle ) && opacity >= 0.999f ) {
                    LoadLevel( twoName );
                }
                
                GUILayout.FlexibleSpace();
                
                levelStyle = ( ControllerMenuInputNav.usingController && controllerSelected == ButtonOptions.Three ) ? ctrlP2aStyle : p2aStyle;
                if( GUILayout.Button( string.Empty, levelStyle ) && opacity >= 0.999f ) {
                    LoadLevel( threeName );
                }
            
                GUILayout.FlexibleSpace();
                GUILayout.FlexibleSpace();
                GUILayout.EndHorizontal();
                
                GUILayout.FlexibleSpace();    
            }        
            GUILayout.EndVertical();
        
            GUILayout.FlexibleSpace();
        
            GUILayout.EndArea();
        
            // Second full-screen area holds the bottom row; two flexible spaces above it and one
            // below push it lower than the first row.
            GUILayout.BeginArea( new Rect( 0, 0, Screen.width, Screen.height ) );
        
            GUILayout.FlexibleSpace();
        
            GUILayout.BeginVertical();
            {
                GUILayout.FlexibleSpace();
                GUILayout.FlexibleSpace();
            
                GUILayout.BeginHorizontal();
                {
                    GUILayout.FlexibleSpace();
                    GUILayout.FlexibleSpace();
                
                    GUIStyle levelStyle = ( ControllerMenuInputNav.usingController && controllerSelected == ButtonOptions.Four ) ? ctrlP2bStyle : p2bStyle;
                    if( GUILayout.Button( string.Empty, levelStyle ) && opacity >= 0.999f ) {
                        LoadLevel( fourName );
                    }
                    
                    GUILayout.FlexibleSpace();
            
                    levelStyle = ( ControllerMenuInputNav.usingController && controllerSelected == ButtonOptions.Five ) ? ctrlP3aStyle : p3aStyle;
                    if( GUILayout.Button( string.Empty, levelStyle )  && opacity >= 0.999f ) {
                        LoadLevel( fiveName );
                    }
                
                    GUILayout.FlexibleSpace();
                
                    levelStyle = ( ControllerMenuInputNav.usingController && controllerSelected == ButtonOptions.Six ) ? ctrlP3bStyle : p3bStyle;
                    if( GUILayout.Button( string.Empty, levelStyle ) && opacity >= 0.999f ) {
                        LoadLevel( sixName );
                    }
                
                    GUILayout.FlexibleSpace();
            
                    levelStyle = ( ControllerMenuInputNav.usingController && controllerSelected == ButtonOptions.Outro ) ? ctrlOutroStyle : outroStyle;
                    if( GUILayout.Button( string.Empty, levelStyle ) && opacity >= 0.999f ) {
                        LoadLevel( outroName );
                    }
                                    
                    GUILayout.FlexibleSpace();
                    GUILayout.FlexibleSpace();
                }
                GUILayout.EndHorizontal();
            
                GUILayout.FlexibleSpace();    
            }        
            GUILayout.EndVertical();
        
            GUILayout.FlexibleSpace();
        
            GUILayout.EndArea();
        
            // The back button area is pinned to the bottom-right corner and sized to backStyle's
            // normal background texture, so that texture must be assigned.
            GUILayout.BeginArea( new Rect( Screen.width - backStyle.normal.background.width, Screen.height - backStyle.normal.background.height, backStyle.normal.background.width, backStyle.normal.background.height ) );
        
            GUILayout.BeginHorizontal();
        
            GUILayout.FlexibleSpace();
        
            GUIStyle levelBackStyle = ( ControllerMenuInputNav.usingController && controllerSelected == ButtonOptions.Back ) ? ctrlBackStyle : backStyle;
            if ( GUILayout.Button( string.Empty, levelBackStyle ) && opacity >= 0.999f ) {
                HandleBack();
            }
        
            GUILayout.FlexibleSpace();
        
            GUILayout.EndHorizontal();
            GUILayout.EndArea();
        }
    }

    /// <summary>
    /// Plays the MainMenu ting at its current random pitch, runs the source-out animation at normal
    /// speed, fades from this screen to HeadphonesMenu, hides this screen and swoops the camera. An
    /// intro pick while no cinematic has run and presentation mode is off hands the load to
    /// isMovieFinished; any other pick marks the menu as played and loads the scene after five
    /// seconds.
    /// </summary>
    private IEnumerator WaitFor( string levelSelected )
    {
        MainMenu.instance.audioArray[1].pitch = MainMenu.instance.tingPitch;
        MainMenu.instance.audioArray[1].Play();
        
        MainMenu.instance.sourceObj.animation[ "MainMenuSourceOut" ].speed = 1;
        
        GUIFade.instance.ChangeScreen( instance, HeadphonesMenu.instance );
        show = false;
        
        cameraMain.animation.Play( "CameraSwoop" );
        if(Movie.isCinematic == false && isIntro && !MainMenu.PRESENATION) {
            // This coroutine ends here; the scene load is left to isMovieFinished, which the skip
            // button can cut short.
            StartCoroutine(isMovieFinished(levelSelected));
            
        }
        else {
            MainMenu.playedOnce = true;
            yield return new WaitForSeconds( 5.0f );
            Application.LoadLevel( levelSelected );
        }
    }

    /// <summary>
    /// Raises the flags that let Update skip, and sets Movie.isCinematic so a later intro pick
    /// takes the five-second path instead; unless skipped, the scene loads after 25 seconds.
    /// </summary>
    private IEnumerator isMovieFinished( string levelSelected )
    {

        isCinematicPlaying = true;
        endCinematicLevelToLoad = levelSelected;
        Movie.isCinematic = true;
        MainMenu.playedOnce = true;

        yield return new WaitForSeconds( 25.0f );
        Application.LoadLevel(endCinematicLevelToLoad);
   }

    /// <summary>
    /// Returns to the main menu with the same pulse, ting and source-out animation used when
    /// leaving for a level, but loads no scene.
    /// </summary>
    void HandleBack()
    {
        GUIFade.instance.ChangeScreen( instance, MainMenu.instance );
        Pulse();
        MainMenu.instance.audioArray[1].pitch = MainMenu.instance.tingPitch;
        MainMenu.instance.audioArray[1].Play();
        MainMenu.instance.sourceObj.animation[ "MainMenuSourceOut" ].speed = 1;

    }

    /// <summary>
    /// Common entry for mouse and controller picks: pulse feedback, then the WaitFor transition for
    /// the given scene name.
    /// </summary>
    void LoadLevel( string name )
    {
        Pulse();
        StartCoroutine( this.WaitFor( name ) );        
    }
}
