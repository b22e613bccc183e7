/*
 * A trigger zone, optionally invisible, that plays a random scream where a MokoController's
 * collider enters, once per entry. The object leaving the zone rearms it.
 */
using UnityEngine;

public class MokoScreamZone : MonoBehaviour 
{	
	public bool hideOnPlay;
	
	public string[] screamSounds;
	
	Vector3 contactPoint;
	
	bool playOnce = true;
	
	int lastScreamIndex = 1;
		
	void Start() 
	{
		if (hideOnPlay)
		{
			renderer.enabled = false;
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		
		MokoController moko = other.GetComponent<MokoController>();
		if (moko)
		{
			if (playOnce)
			{	
				// The sound plays at the point on the entering collider's bounds closest to the
				// zone's centre.
				contactPoint = other.ClosestPointOnBounds(transform.position);
				Scream ();
				playOnce = false;
			}
		
		}
		
	}
	
	void OnTriggerExit(Collider other)
	{
		MokoController moko = other.GetComponent<MokoController>();
		if (moko)
		{
		
			if (!playOnce)
			{
				playOnce = true;
			}		
		}
	}
	
	public void Scream()
	{
			int index;
		
			if (screamSounds.Length > 0)
			{
				// Avoids repeating the last sound by stepping to the next index and wrapping to 0;
				// with three sounds and last index 1, a draw of 1 becomes 2.
				index = Random.Range(0, screamSounds.Length - 1);
				if (index == lastScreamIndex)
				{
					index++;
					index = (index >= screamSounds.Length) ? 0 : index;
				}
				
				lastScreamIndex = index;
				SoundManager.instance.PlayAudioClip(screamSounds[index], contactPoint, 1.0f, 500, 300, 180, 128);
			}		
	}
}
