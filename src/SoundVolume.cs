using UnityEngine;

public class SoundVolume : MonoBehaviour {

    public  AudioSource[] audioArray;
    int i = 0;

	// Use this for initialization
	void Start () {
        audioArray = GetComponentsInChildren<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
        if (i < audioArray.Length)
        {
            audioArray[i].volume = 1.0f;
            i++;
        }
	}
}
