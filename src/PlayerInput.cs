/*
 * Merges keyboard buttons and analog triggers into one set of interact and sprint queries: the
 * right trigger also counts as Interact, the left one also counts as Sprint, and a trigger counts
 * as pressed above 0.5. The held queries read the trigger directly. The Down and Up queries
 * compare it with the value stored on the previous frame, so each edge is reported on one frame
 * only. All the methods are static and read static state, so callers need no reference to an
 * instance.
 */
using UnityEngine;

public class PlayerInput : MonoBehaviour
{
    /// <summary>
    /// Written in LateUpdate, after every Update, so during the next frame's Update these hold the
    /// previous frame's values that the edge checks compare against.
    /// </summary>
    private static float lastRTrigger=0;
    private static float lastLTrigger=0;

    /// <summary>
    /// Only an active PlayerInput updates the stored values. Without one they stay 0, so a held
    /// trigger reads as a new press every frame and never as a release. A trigger at exactly 0.5
    /// counts as neither pressed nor released.
    /// </summary>
    void LateUpdate()
    {
        // Keep track of the triggers.
        lastRTrigger = Input.GetAxis("RTrigger");
        lastLTrigger = Input.GetAxis("LTrigger");
    }

	/// Visit this function to find out if the player is pressing the interact key or if the player is holding the right trigger.
    /// Returns true on the frame the interact is pressed.
    public static bool GetInteractDown()
    {
        // Get the current trigger state.
        float curTrigger = Input.GetAxis("RTrigger");

        // Detect a switch from the trigger not pressed to pressed.
        if(curTrigger > 0.5f && lastRTrigger < 0.5f)
            return true;

        // Check the button.
        if (Input.GetButtonDown("Interact"))
            return true;

        // Nothing is going on.
        return false;
    }


	
	/// Visit this function to find out if the player has released the interact key or is no longer pulling the right trigger.
    /// Returns true on the frame of release.
    public static bool GetInteractUp()
    {
        // Get the current trigger state.
        float curTrigger = Input.GetAxis("RTrigger");

        // Detect a switch from the trigger pressed to not pressed.
        if(curTrigger < 0.5f && lastRTrigger > 0.5f)
            return true;

        // Check the button.
        if (Input.GetButtonUp("Interact"))
            return true;

        // Nothing is going on.
        return false;
    }

	
	/// Visit this function to find out if the player is currently holding down the key or the right trigger.
    public static bool GetInteract()
    {
        // Get the current trigger state.
        float curTrigger = Input.GetAxis("RTrigger");

        // Check if the trigger is pressed.
        if(curTrigger > 0.5f)
            return true;

        // Check the button.
        if (Input.GetButton("Interact"))
            return true;

        // Nothing is going on.
        return false;
    }

	
	/// Visit this function to find out if the player is pressing the sprint key or the left trigger.
    /// Returns true on the frame of press.
    public static bool GetSprintDown()
    {
        // Get the current trigger state.
        float curTrigger = Input.GetAxis("LTrigger");

        // Detect a switch from the trigger not pressed to pressed.
        if(curTrigger > 0.5f && lastLTrigger < 0.5f)
            return true;

        // Check the button.
        if (Input.GetButtonDown("Sprint"))
            return true;

        // Nothing is going on.
        return false;
    }


	
	/// Visit this function to find out if the player has released the sprint key or is no longer pulling the left trigger.
    /// Returns true once per release.
    public static bool GetSprintUp()
    {
        // Get the current trigger state.
        float curTrigger = Input.GetAxis("LTrigger");

        // Detect a switch from the trigger pressed to not pressed.
        if(curTrigger < 0.5f && lastLTrigger > 0.5f)
            return true;

        // Check the button.
        if (Input.GetButtonUp("Sprint"))
            return true;

        // Nothing is going on.
        return false;
    }

	/// Visit this function to find out if the player is pushing down the sprint button or the left trigger.
    public static bool GetSprint()
    {
        // Get the current trigger state.
        float curTrigger = Input.GetAxis("LTrigger");

        // Check if the trigger is pressed.
        if(curTrigger > 0.5f)
            return true;

        // Check the button.
        if (Input.GetButton("Sprint"))
            return true;

        // Nothing is going on.
        return false;
    }
}
