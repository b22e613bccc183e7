using UnityEngine;

//Something the player picks up. Its OnScreenTextOverlay shows what was found.
[RequireComponent(typeof(OnScreenTextOverlay))]
public class Collectable : MonoBehaviour
{
	private OnScreenTextOverlay overlay;
	
	private bool collected;
	
	void Start ()
	{
		overlay = GetComponent<OnScreenTextOverlay>();
	}
	
	void OnTriggerEnter (Collider other)
	{
		if(!collected && other.GetComponent<PlayerController>())
		{
			collected = true;
			
			overlay.Activate();
			
			//Hide it so it can't be taken twice
			if(renderer)
				renderer.enabled = false;
			
			collider.enabled = false;
		}
	}
	
	//Called by the overlay when the player closes it
	public void exitOut()
	{
		Destroy(gameObject, overlay.fadeOutTime);
	}
}
