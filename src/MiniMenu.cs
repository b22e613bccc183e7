/*
 * Keyboard-toggled debug menu: holding M shows four buttons and frees the cursor, N hides them,
 * and the buttons load scenes by build index or quit.
 */
using UnityEngine;

public class MiniMenu : MonoBehaviour
{
    
    private bool miniMenu;
    
    void Start()
    {
        // The cursor starts locked; only the M key unlocks it, and N hides the menu without
        // locking it again.
        Screen.lockCursor = true;
    }
    
    void Update()
    {
        // GetKey fires on every frame M is held, so holding M reopens the menu the frame after N
        // closes it.
        if(Input.GetKey(KeyCode.M))
        {
            miniMenu = true;
            Screen.lockCursor = false;
        }
        
        if(Input.GetKeyDown(KeyCode.N))
        {
            miniMenu = false;
        }
    }
    
    void OnGUI()
    {
        if(miniMenu)
        {
            GUILayout.BeginArea( new Rect( 0, 0, Screen.width, Screen.height ) );
        
            GUILayout.FlexibleSpace();
        
            GUILayout.BeginHorizontal();
            
            GUILayout.FlexibleSpace();
            
            if( GUILayout.Button("Play") )
            {
                Debug.Log("Play Pressed");
                // Scene indices follow the build settings order: 1 for Play, 3 for Credits and 2
                // for Options.
                Application.LoadLevel( 1 );
            }
            
            GUILayout.FlexibleSpace();
            
            if(GUILayout.Button("Credits") )
            {
                
                Debug.Log("Credits Pressed");
                Application.LoadLevel( 3 );
            }
            
            GUILayout.FlexibleSpace();
            
            GUILayout.EndHorizontal();
        
            GUILayout.FlexibleSpace();
        
            GUILayout.EndArea();
        
            // This area is 200 pixels shorter, so its centred row sits 100 pixels above the Play
            // and Credits row.
            GUILayout.BeginArea( new Rect( 0, 0, Screen.width, Screen.height - 200 ) );
        
            GUILayout.FlexibleSpace();
        
            GUILayout.BeginHorizontal();
            
            GUILayout.FlexibleSpace();
        
            if( GUILayout.Button("Options") )
            {
                
                Debug.Log("Options Pressed");
                Application.LoadLevel( 2 );
            }
            
            GUILayout.FlexibleSpace();
        
            if( GUILayout.Button("Quit") )
            {
                
                Debug.Log( "Quit Pressed" );
                // Application.Quit has no effect inside the editor.
                Application.Quit();
            }
            GUILayout.FlexibleSpace();
            
            GUILayout.EndHorizontal();
        
            GUILayout.FlexibleSpace();
        
            GUILayout.EndArea();
        }
    }
}
