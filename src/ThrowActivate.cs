/*
 * A trigger that starts an assigned ActivatableObject when a thrown Moko passes through it, if the
 * target is not already active and has a mokoPosition. It then hands that target to the Moko.
 */
using UnityEngine;

public class ThrowActivate : MonoBehaviour {

    public GameObject objectTarget;
    ActivatableObject objectToActivate;


    // Use this for initialization
    void Start()
    {
        objectToActivate = objectTarget.GetComponent<ActivatableObject>();

        // Unity still sends trigger messages to a disabled component, which is why OnTriggerEnter
        // checks objectToActivate again.
        if (!objectToActivate)
        {
            Debug.LogError("Target given to " + transform.name + " has no activatable object! [Required]");
            enabled = false;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        MokoController moko = other.GetComponent<MokoController>();
        if (moko && moko.currentState == MokoController.eStateOptions.Thrown && objectToActivate && 
            !objectToActivate.isActivated() && objectToActivate.mokoPosition)
        {
            objectToActivate.StartActivate();
            moko.SetActivateTarget(objectToActivate);
        }
    }
}
