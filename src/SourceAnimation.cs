/*
 * If the main menu has already played once, every animation on this object starts at the 9-second
 * mark.
 */
using UnityEngine;

public class SourceAnimation : MonoBehaviour 
{
	void Start () 
	{
		if (MainMenu.playedOnce)
		{
			foreach(AnimationState state in animation)
			{
				state.time = 9.0f;
			}
		}
	}
}
