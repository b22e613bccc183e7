/*
 * On a mouse press, plays one of three random clips through the main camera's audio source. It
 * then spawns objectToThrow one unit ahead along the ray through the screen centre and pushes it
 * with throwForce.
 */
using UnityEngine;

public class ThrowVoice : MonoBehaviour {

	public GameObject objectToThrow;


    public enum eKeybindOptions
    {
       LeftClick = 0,
       RightClick = 1
    }


    public eKeybindOptions eKeybind;

    public float throwForce = 1000f;

    public AnimationCurve rawr;

    private SoundManager soundManager;
    private AudioSource audioSource;


	// Use this for initialization
	void Start () {
        soundManager = SoundManager.instance;
        audioSource = Camera.main.GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
	
        // Enum values 0 and 1 match Unity's left and right mouse button indices.
        if(Input.GetMouseButtonDown((int)eKeybind))
        {
			int x;


			// The integer overload excludes the upper bound, so x is 1, 2 or 3.
			x = Random.Range(1,4);

			string soundName = "sfx_Player_Tahu_0" + x;



            soundManager.PlayClip(soundName, audioSource);






            Ray ammoTrajectory;

            ammoTrajectory = Camera.main.ViewportPointToRay(new Vector3(0.5F, 0.5F, 0));


			GameObject instance = Instantiate(objectToThrow, transform.position + ammoTrajectory.direction, Quaternion.identity) as GameObject;

			if(instance.rigidbody)
			{
                instance.rigidbody.AddForce(ammoTrajectory.direction * throwForce);

                Screen.lockCursor = true;
            }
			else
			{
				Debug.LogError(objectToThrow + " must have a rigidbody in order to be thrown!");
			}


		}
	
	}
}
