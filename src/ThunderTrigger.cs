/*
 * A one-shot trigger. Start hides every Cloud child. The first player to enter starts this
 * object's ActivatableObject, plays its sound and shows the clouds. triggerOnce then turns false,
 * so later entries do nothing.
 */
using UnityEngine;

public class ThunderTrigger : MonoBehaviour {

    public  Cloud[] cloudScriptsArray;
    GameObject cloudObj;
    PlayerController playerControllerScript;
    ActivatableObject activatableObjectScript;
    AudioSource audioSource;

    bool triggerOnce = true;
	// Use this for initialization
	void Start () {

        // The clouds are collected while still active, before being hidden, because
        // GetComponentsInChildren skips inactive children by default.
        cloudScriptsArray = GetComponentsInChildren<Cloud>();
        activatableObjectScript = GetComponent<ActivatableObject>();
        audioSource = GetComponent<AudioSource>();

        foreach (Cloud i in cloudScriptsArray)
        {
            cloudObj = i.gameObject;
            cloudObj.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnTriggerEnter(Collider other)
    {
        playerControllerScript = other.GetComponent<PlayerController>();
        if (playerControllerScript && triggerOnce)
        {
            if(activatableObjectScript)
            {
                activatableObjectScript.StartActivate();
            }
            if(audioSource)
            {
                // The audio shortcut refers to the same AudioSource on this object that
                // audioSource holds.
                audio.Play();
            }
            foreach (Cloud i in cloudScriptsArray)
            {
                cloudObj = i.gameObject;
                cloudObj.SetActive(true);
            }
            triggerOnce = false;
        }
    }
}
