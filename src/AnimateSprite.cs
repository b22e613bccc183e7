/*
 * Plays eye open, close and blink frames by moving the _MainTex offset of this object's material
 * across a grid of cells in quarter steps. Start caches the renderer and puts the tracked cell at
 * (0, 0.75). OpenEyes, CloseEyes and Blink each drain the shared endOfTimer on every call, step
 * one cell when it reaches zero, and then reset it to 5, so they are meant to be called
 * repeatedly. OpenEyes and CloseEyes also share the counter i, which limits how many steps a
 * sequence takes. FullyOpen and FullyClosed jump straight to an end cell and reset i.
 */
using UnityEngine;

public class AnimateSprite : MonoBehaviour
{

    Renderer myRenderer;
    public  Material sprite;
    public  Vector2 frameSize;
    float xSpriteMap;
    float ySpriteMap;

    bool opening = false;
    int i = 0;
    public bool openEyes;
    public bool closeEyes;
    float endOfTimer = 1.0f;

    // Use this for initialization
    void Start()
    {
        // Start replaces any inspector value with this renderer's material instance, so the public
        // field only shows what Start found.
        sprite = gameObject.renderer.material;
        frameSize = new Vector2(256, 256);
        myRenderer = renderer;
        xSpriteMap = 0.0f; ySpriteMap = 0.75f;

        // Disabling stops Update only; the public methods still use myRenderer when called.
        if (myRenderer == null)
        {
            Debug.Log("Renderer enabled false");
            enabled = false;
        }

        if (sprite)
            myRenderer.material.SetTextureScale("sprite", frameSize);

    }

    // Update is called once per frame
    void Update()
    {
        if (openEyes && i > 5)
        {
            endOfTimer = 1.0f;
        }
    }

    public void FullyClosed()
    {
        myRenderer.material.SetTextureOffset("_MainTex", new Vector2(0.00f, 0.75f));
        xSpriteMap = 0.0f;
        ySpriteMap = 0.75f;
        i = 0;
    }

    public void FullyOpen()
    {
        myRenderer.material.SetTextureOffset("_MainTex", new Vector2(0.25f, 0.50f));
        xSpriteMap = 0.25f;
        ySpriteMap = 0.5f;
        i = 0;
    }

    public void OpenEyes()
    {
        if (!openEyes)
        {
            xSpriteMap = 0.0f;
            ySpriteMap = 0.75f;
        }

        // Each call subtracts 0.5 plus the frame time, so from a reset value of 5 a step fires
        // about every tenth call at typical frame rates (5 / 0.516 ≈ 9.7).
        endOfTimer -= (Time.deltaTime + 0.5f);

        // Stepping stops once i passes 5. From (0,0.75) the six steps are (0.25,0.75), (0.5,0.75),
        // (0.75,0.75), then x reaches 1.0 and wraps to (0,0.5), then (0.25,0.5) and (0.5,0.5).
        if (endOfTimer <= 0.0f && i <= 5)
        {
            xSpriteMap += 0.25f;

            if (xSpriteMap >= 1.0f)
            {
                xSpriteMap = 0.0f;
                ySpriteMap -= 0.25f;
            }
            if (ySpriteMap <= 0.0f)
            {
                ySpriteMap = 0.75f;
            }
            myRenderer.material.SetTextureOffset("_MainTex", new Vector2(xSpriteMap, ySpriteMap));
            endOfTimer = 5;
            if (i <= 5)
                i++;
            else
                i = 6;

        }
        // This is set after the first call, so later calls keep the current cell instead of
        // restarting from the closed cell.
        openEyes = true;
    }

    public void CloseEyes()
    {
        if (!closeEyes)
        {
            xSpriteMap = 0.25f;
            ySpriteMap = 0.5f;
        }

        endOfTimer -= (Time.deltaTime + 0.5f);

        // The close sequence walks cells backwards. From (0.25,0.5) the first step brings x to 0,
        // which wraps to (0.75,0.75). It continues through (0.5,0.75) and (0.25,0.75), and the
        // fourth step pins the closed cell.
        if (endOfTimer <= 0.0f && i <= 4)
        {
            xSpriteMap -= 0.25f;

            if (xSpriteMap <= 0.0f)
            {
                xSpriteMap = 0.75f;
                ySpriteMap += 0.25f;

            }
            if (ySpriteMap >= 1.0f)
            {
                ySpriteMap = 0.5f;
            }
            myRenderer.material.SetTextureOffset("_MainTex", new Vector2(xSpriteMap, ySpriteMap));
            endOfTimer = 5;
            if(i <= 4)
                i++;

            // Once four steps are counted, i is held at 4 and the sheet jumps to the closed cell
            // (0,0.75). The i <= 4 guard still lets later steps run, and each one ends back on
            // closed.
            if (i >= 4)
            {
                i = 4;
                xSpriteMap = 0.00f;
                ySpriteMap = 0.75f;
                myRenderer.material.SetTextureOffset("_MainTex", new Vector2(0.00f, 0.75f));
            }

            // This is only set inside the step branch, so calls made before the first step keep
            // resetting the start cell to (0.25,0.5).
            closeEyes = true;
        }

    }
    public void Blink()
    {
        // Blink subtracts 1.0 plus the frame time, so from 5 it steps about every fifth call.
        endOfTimer -= (Time.deltaTime + 1.0f);

        if (endOfTimer <= 0.0f )
        {
            xSpriteMap += 0.25f;
            // A row at 0.75 moves to 0.5. A row of exactly 0.5 passes both checks, and the later
            // one wins, so it moves back to 0.75. From the closed cell the sheet therefore
            // alternates between these two rows in column 0.
            if (ySpriteMap >= 0.5f)
                opening = true;

            if (ySpriteMap <= 0.5f)
                opening = false;

            if (opening)
            {
                xSpriteMap = 0.0f;
                ySpriteMap -= 0.25f;
            }
               
            if (!opening)
            {
                xSpriteMap = 0.0f;
                ySpriteMap += 0.25f;
            }

            myRenderer.material.SetTextureOffset("_MainTex", new Vector2(xSpriteMap, ySpriteMap));
            endOfTimer = 5;
        }
    }
}
