/*
 * Fades this object's _TintColor alpha down from 0.9 each frame.
 */
using UnityEngine;

public class footAlpha : MonoBehaviour {

	float alphaVar = .9f;
	float maxTime;
    public float footstepFadeTime = 60f;
	Color tintColor;
	
	public bool bossStep;

	// Use this for initialization
	void Start () 
	{
		tintColor = renderer.material.GetColor("_TintColor");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(bossStep == true)
		{
			// if boss, it should last a bit longer
			
			
			maxTime = footstepFadeTime;
			// Boss steps fade linearly, 0.9 over 54 seconds with the default of 60.
			if(alphaVar>0)
			
			alphaVar -= Time.deltaTime/(maxTime);

		}
		
		else
			
		{
			
			maxTime = footstepFadeTime;
			
			
			if(alphaVar>0)
				if (alphaVar > 0.5){
                    // Normal steps drop fifteen times faster above 0.5, losing 0.4 in 1.6 seconds,
                    // then fade slowly like boss steps.
                    alphaVar -= Time.deltaTime / (maxTime) * 15f;
				} else {
					
				
					alphaVar -= Time.deltaTime/(maxTime);
			}
			
		}

		tintColor.a = alphaVar;

		renderer.material.SetColor("_TintColor", tintColor);
	}
}
