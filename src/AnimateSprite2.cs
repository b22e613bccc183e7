/*
 * Moves the same quarter-step sprite-sheet offsets as AnimateSprite, mainly through AnimateTex.
 * AnimateTex records a start cell, an end cell and a direction. Update then advances textureOffset
 * one cell per frame, wrapping the column and then the row, until it equals the end cell, where it
 * stops or restarts at the start. textureOffset is public so ScreamerController can compare it
 * with known cells before starting the next run. Blink1, OpenEyes and CloseEyes use the older
 * timer-driven stepping on the same textureOffset, and FullyOpen and FullyClosed jump to fixed
 * cells.
 */
using UnityEngine;

public class AnimateSprite2 : MonoBehaviour {

    public Vector2 textureOffset;


    bool opening = false;
    int i = 0;
    public bool openEyes;
    public bool closeEyes;
    float endOfTimer = 1.0f;
    /// <summary>
    /// This is the width of one cell in offset units and also the size of each step.
    /// </summary>
    float sizePerFrame = 0.25f;
    float xDir;
    float yDir;
    Vector2 point1;
    Vector2 point2;
    bool isAnimating;
    bool isLooping;

	// Use this for initialization
	void Start () {
            textureOffset = new Vector2(0.0f, 0.75f);
	}

    /// <summary>
    /// Only the sign of xDir and yDir is kept: any negative value becomes -1, and zero or positive
    /// becomes 1. Update steps before it writes to the material, so point1 itself is never shown;
    /// the first frame shown is the cell after it.
    /// </summary>
    public void AnimateTex(Vector2 point1, Vector2 point2, float xDir, float yDir, bool isLooping)
    {
        this.point1 = point1;
        this.point2 = point2;

        this.xDir = (xDir < 0 ? -1 : 1);
        this.yDir = (yDir < 0 ? -1 : 1);

        textureOffset = point1;
        isAnimating = true;
        this.isLooping = isLooping;
    }

    /// <summary>
    /// Moves one row in the yDir direction, wrapping 1.0 to 0 and anything below 0 to 0.75, so rows
    /// stay among 0, 0.25, 0.5 and 0.75.
    /// </summary>
    void LoopY()
    {
        textureOffset.y += sizePerFrame * yDir;

        if (textureOffset.y >= 1.0f)
            textureOffset.y = 0.0f;
        else if (textureOffset.y < 0.0f)
            textureOffset.y = 1.0f - sizePerFrame;
    }
	
	// Update is called once per frame
	void Update () {
        if (isAnimating)
        {
            // The sheet moves one cell per rendered frame, so speed follows frame rate. For
            // example, with xDir 1 and yDir -1 from (0.75,0.5), x reaches 1.0, wraps to 0, and
            // LoopY drops y to 0.25.
            textureOffset.x += sizePerFrame * xDir;

            if (textureOffset.x >= 1.0f)
            {
                textureOffset.x = 0.0f;
                LoopY();
            }
            else if (textureOffset.x < 0.0f)
            {
                textureOffset.x = 1.0f - sizePerFrame;
                LoopY();
            }

            // Offsets stay multiples of 0.25, which floats hold exactly, so the comparison can
            // match. If point1 equals point2, the first step moves off the target, so the run goes
            // once around all 16 cells before it matches.
            if (textureOffset == point2)
            {
                if (!isLooping)
                    isAnimating = false;
                else
                    textureOffset = point1;
            }

            // The material is only written while animating, so after a run ends it keeps showing
            // the last cell.
            renderer.material.SetTextureOffset("_MainTex", textureOffset);
        }
	}

    
    public void Blink()
    {
    }

    /// <summary>
    /// This writes the material directly but leaves isAnimating as it is, so an active AnimateTex
    /// run continues from this cell on the next Update.
    /// </summary>
    public void FullyClosed()
    {
        renderer.material.SetTextureOffset("_MainTex", new Vector2(0.00f, 0.75f));
        textureOffset.x = 0.0f;
        textureOffset.y = 0.75f;
        i = 0;
    }

    public void FullyOpen()
    {
        renderer.material.SetTextureOffset("_MainTex", new Vector2(0.25f, 0.50f));
        textureOffset.x = 0.25f;
        textureOffset.y = 0.5f;
        i = 0;
    }

    /// <summary>
    /// Uses the same timer and row toggling as AnimateSprite.Blink, but acts on the public
    /// textureOffset.
    /// </summary>
    public void Blink1()
    {
        endOfTimer -= (Time.deltaTime + 1.0f);

        if (endOfTimer <= 0.0f)
        {
            textureOffset.x += 0.25f;
            if (textureOffset.y >= 0.5f)
                opening = true;

            if (textureOffset.y <= 0.5f)
                opening = false;

            if (opening)
            {
                textureOffset.x = 0.0f;
                textureOffset.y -= 0.25f;
            }

            if (!opening)
            {
                textureOffset.x = 0.0f;
                textureOffset.y += 0.25f;
            }

            renderer.material.SetTextureOffset("_MainTex", new Vector2(textureOffset.x, textureOffset.y));
            endOfTimer = 5;

        }
    }

    /// <summary>
    /// Uses the same backward stepping as AnimateSprite.CloseEyes. Because it works on
    /// textureOffset, the result is visible to callers comparing that field.
    /// </summary>
    public void CloseEyes()
    {
        if (!closeEyes)
        {
            textureOffset.x = 0.25f;
            textureOffset.y = 0.5f;
        }

        endOfTimer -= (Time.deltaTime + 0.5f);

        if (endOfTimer <= 0.0f && i <= 4)
        {
            textureOffset.x -= 0.25f;

            if (textureOffset.x <= 0.0f)
            {
                textureOffset.x = 0.75f;
                textureOffset.y += 0.25f;

            }
            if (textureOffset.y >= 1.0f)
            {
                textureOffset.y = 0.5f;
            }
            renderer.material.SetTextureOffset("_MainTex", new Vector2(textureOffset.x, textureOffset.y));
            endOfTimer = 5;
            if (i <= 4)
                i++;

            if (i >= 4)
            {
                i = 4;
                textureOffset.x = 0.00f;
                textureOffset.y = 0.75f;
                renderer.material.SetTextureOffset("_MainTex", new Vector2(0.00f, 0.75f));
            }

            closeEyes = true;
        }

    }

    /// <summary>
    /// Uses the same forward stepping as AnimateSprite.OpenEyes, on textureOffset.
    /// </summary>
    public void OpenEyes()
    {
        if (!openEyes)
        {
            textureOffset.x = 0.0f;
            textureOffset.y = 0.75f;
        }

        endOfTimer -= (Time.deltaTime + 0.5f);

        if (endOfTimer <= 0.0f && i <= 5)
        {
            textureOffset.x += 0.25f;

            if (textureOffset.x >= 1.0f)
            {
                textureOffset.x = 0.0f;
                textureOffset.y -= 0.25f;
            }
            if (textureOffset.y <= 0.0f)
            {
                textureOffset.y = 0.75f;
            }
            renderer.material.SetTextureOffset("_MainTex", new Vector2(textureOffset.x, textureOffset.y));
            endOfTimer = 5;
            if (i <= 5)
                i++;
            else
                i = 6;

        }
        openEyes = true;
    }
}
