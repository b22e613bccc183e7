/*
 * Plays named clips on the Animation component of an assigned child object, crossfading over 0.5 s
 * for every clip except Jump, which Play starts at once.
 */
using UnityEngine;

public class TahuAnimate : MonoBehaviour {

    public GameObject tahuChild;
    Animation tahuAnimation;

	// Use this for initialization
	void Start () {
        tahuAnimation = tahuChild.GetComponent<Animation>();

        // A missing Animation is only logged; the component stays enabled.
        if (!tahuAnimation)
        {
            Debug.LogError(transform.name + ": Missing Tahu animations.");
        }
	}

    public void PlayWalk()
    {
        tahuAnimation.CrossFade("Walk", 0.5f);
    }

    public void PlayRun()
    {
        tahuAnimation.CrossFade("Run", 0.5f);
    }

    public void PlayJump()
    {
        tahuAnimation.Play("Jump");
    }

    public void PlayBreathing()
    {
        tahuAnimation.CrossFade("Breathing", 0.5f);
    }

    public void PlayLookingAround()
    {
        tahuAnimation.CrossFade("Looking Around", 0.5f);
    }

    public void PlayPointing()
    {
        tahuAnimation.CrossFade("Pointing", 0.5f);
    }
}
