/*
 * Fades the tint alpha of the parent's material from 0 up to 0.5. After the right object enters
 * this trigger, it fades the alpha back out and destroys the parent. With isPressurePlate set the
 * player triggers the fade-out, otherwise a Moko does. Update pushes tintColor to the material
 * every frame, and the fade methods only change tintColor.a.
 */
using UnityEngine;

public class TutActivate : MonoBehaviour {

    MokoController mokoControllerScript;
    PlayerController playerControllerScript;

    Color tintColor;
    float maxTime = 0.5f;
    float alphaVar = 0.9f;
    bool isFadingIn = true;
    bool isFadingOut = false;
    bool fadeInOnce = false;
    public bool isPressurePlate = false;
    

	void Start () {
        // Alpha is set to 0 and applied at once, so the parent's graphic starts invisible.
        tintColor = transform.parent.renderer.material.GetColor("_TintColor");
        alphaVar = 0.0f;
        tintColor.a = alphaVar;
        transform.parent.renderer.material.SetColor("_TintColor", tintColor);
        

	}
	
	// Update is called once per frame
	void Update () {
        
        transform.parent.renderer.material.SetColor("_TintColor", tintColor);

        // fadeInOnce holds back the fade-out until the fade-in has finished, so an early trigger
        // waits for alpha to reach 0.5.
        if (fadeInOnce && isFadingOut)
        {
            AlphaFadeOut();
        }
        if (isFadingIn)
        {
            AlphaFadeIn();
        }
	
	}

    void OnTriggerEnter(Collider other)
    {
        mokoControllerScript = other.GetComponent<MokoController>();
        playerControllerScript = other.GetComponent<PlayerController>();
        if (isPressurePlate)
        {
            if (playerControllerScript)
                isFadingOut = true;
               
        }
        else
        {
            if (mokoControllerScript)
                isFadingOut = true;
        }
    }

    void AlphaFadeOut()
    {
        if (alphaVar > 0.0f)
        {
            // maxTime is 5 by this point, set by the fade-in, so fading from 0.5 to 0 takes about
            // 2.5 s.
            alphaVar -= Time.deltaTime / maxTime;
        }
        else
        {
            
            // Destroying the parent also destroys this child.
            Destroy(transform.parent.transform.gameObject);
        }
       

        tintColor.a = alphaVar;
    }
    void AlphaFadeIn()
    {
        maxTime = 5.0f;
        if (alphaVar >= 0.0f)
        {
            // At 1/5 per second, going from 0 to 0.5 takes about 2.5 s.
            alphaVar += Time.deltaTime / maxTime;
        }

        // Clamping to 0.5 ends the fade-in and enables the fade-out gate.
        if (alphaVar >= 0.5f)
        {
            alphaVar = 0.5f;
            isFadingIn = false;
            fadeInOnce = true;
        }

        tintColor.a = alphaVar;
    }
}
