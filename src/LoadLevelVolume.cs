/*
 * Ends a level when the player enters this trigger: it saves the player's Mokos, can hide the gear
 * object and show the end object, and logs a completion metric. It then starts two coroutines in
 * parallel. StartDelay waits out the delay and starts a camera fade, while WaitForLoad polls every
 * 0.1 seconds until the camera reports the fade finished and then loads the scene.
 */
using UnityEngine;
using System.Collections;

public class LoadLevelVolume : MonoBehaviour {

	public string scene;

	public float delay;

	public bool endSequence;

	public float fadeTime = 2;

	public bool lockMovement = true;

	CameraController cameraController;

	Transform camHolder;

	Transform gearLoad;
	Transform theEnd;

	void OnTriggerEnter(Collider other) {

		PlayerController player = other.GetComponent<PlayerController>();

		if(player)
		{
			player.GetComponent<MokoManager>().SaveMokos();

			camHolder = player.transform.FindChild("CamHolder");

			if(camHolder)
			{
				cameraController = camHolder.GetComponentInChildren<CameraController>();
				
				if(cameraController)
				{

					if(endSequence)
					{
						// Destroy gear
						gearLoad = cameraController.transform.FindChild("GearLoad");
						theEnd = cameraController.transform.FindChild("TheEnd");

						if(gearLoad)
						{
							Destroy(gearLoad.gameObject);
						}

						if(theEnd)
						{
							theEnd.gameObject.renderer.enabled = true;
						}
					}

					// Disabling this trigger stops later entries from starting duplicate
					// coroutines.
					collider.enabled = false;
					StartCoroutine("StartDelay");
					StartCoroutine("WaitForLoad");
				}

			}

			// The metric is logged on every player entry, even when no camera was found.
			if(Playtomic.API)
			{			
				Playtomic.Log.CustomMetric(Application.loadedLevelName + "_Complete");
			}
			else
			{
				Debug.LogWarning(transform.name + ": Playtomic API not initialized, cannot push data to server."); 
			}
		}


	}

	public IEnumerator StartDelay()
	{
		// The delay field itself is counted down, so it is used up after one run.
		while(delay > 0){
			delay -= Time.deltaTime;
			yield return null;
		}

		// A fadeTime of zero uses the single-argument overload instead of passing a duration.
		if(fadeTime == 0)
		{
			cameraController.TahuFadeCam(-1);
		}
		else
		{
			cameraController.TahuFadeCam(-1, fadeTime, lockMovement);
		}
	}

	public IEnumerator WaitForLoad()
	{
		while(!cameraController.endTahuCam){
			yield return new WaitForSeconds(0.1f);
		}
		
		Application.LoadLevel(scene);
	}
}
