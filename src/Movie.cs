/*
 * Plays the movie texture found on this object's material once at start, and hides the renderer
 * and clears MainMenu's playing flag whenever no movie is playing. When the shared isCinematic
 * flag is raised, Update switches the material to the second movie in movieTextureArray and plays
 * it. A coroutine then shows the renderer after half a second and clears cinematicPlayOnce, which
 * ends the switch.
 */
using UnityEngine;
using System.Collections;

public class Movie : BaseGUI
{

    private static Movie _instance;
    /// <summary>
    /// Returns the component stored in Start; before Start runs, or after it is destroyed, it logs
    /// an error and returns null.
    /// </summary>
    public static Movie    instance 
    {
        get 
        {
            if (_instance)
            {
                return _instance;
            }
            else
            {
                Debug.LogError("Movie does not exist.");
                return null;
            }
        }
    }
    
    public MovieTexture movie;
    /// <summary>
    /// Static, so every Movie shares it; it is cleared only in waitForCinematic.
    /// </summary>
    public static bool cinematicPlayOnce = true;
    public static bool isCinematic;
    public MovieTexture[] movieTextureArray;
    bool logoPlayOnce = true;
    
	void Start () 
    {
        _instance = this;
        movie = renderer.material.mainTexture as MovieTexture;
        if(movie && logoPlayOnce)
        {
            movie.Play();
            logoPlayOnce = false;
        }
	}

    void Update()
    {
        if(!movie || !movie.isPlaying)
        {
            MainMenu.instance.isMoviePlaying = false;
            gameObject.renderer.enabled = false;
        }

        if(isCinematic && cinematicPlayOnce)
        {
            // Index 1 is read, so the array needs at least two entries.
            renderer.material.mainTexture = movieTextureArray[1];
            movie = renderer.material.mainTexture as MovieTexture;
            movie.Play();
            StartCoroutine(waitForCinematic());
        }
    }

    IEnumerator waitForCinematic()
    {
        yield return new WaitForSeconds(0.5f);
        gameObject.renderer.enabled = true;
        cinematicPlayOnce = false;
    }
}
