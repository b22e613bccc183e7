/*
 * While this object's MokoController is Thrown its trail shows, otherwise it is hidden; the first
 * throw also swaps the player's audio clip for music.
 */
using UnityEngine;

public class nyan : MonoBehaviour {

	TrailRenderer trail;
	MokoController moko;
	public AudioClip music;
	GameObject player;
	/// <summary>
	/// Static, so the music switch happens once across all instances.
	/// </summary>
	static bool musicStarted = false;

	void Start ()
	{
		trail = GetComponent<TrailRenderer>(); 
		moko = GetComponent<MokoController>();
		player = GameObject.Find("Player");
		trail.enabled = false;
	}
	void Update () 
	{
		if(moko.currentState == MokoController.eStateOptions.Thrown)
		{
			trail.enabled = true;
			if (!musicStarted)
			{
				AudioSource audioSource = player.GetComponent<AudioSource>();
				audioSource.Stop();
				audioSource.clip = music;
				audioSource.Play(); 
				musicStarted=true;
			}
		}
		else
		{
			trail.enabled = false;
		}
	}
}
