/*
 * Shows a one-time tutorial prompt when the player enters this trigger. OnTriggerEnter fetches the
 * PulseGUI from the player's children and the main camera's CameraController, then, by
 * tutorialType, writes a display time, a tutorial number and show flags into that PulseGUI.
 * onlyOnceActivating lets each instance fire at most once. The Movement case instead starts
 * MovementDelay, which relies on both references already being fetched and waits on the camera
 * before writing the same kind of values.
 */
using UnityEngine;
using System.Collections;

public class TutorialCollideWith : MonoBehaviour {

	PulseGUI pulseGUI;
	CameraController cameraController;
	public enum eTutorialType
	{
		Movement,
		LClickToThrow,
		LClickToPush,
		LClickToPull,
		ShiftToRun,
		SpaceToJump,
		Activating,
		PressurePlate,
		Button
	}

	public eTutorialType tutorialType;
	ActivatableObject activatingTutorialReceptical;

	//takes how long to show the information on the screen
	public float movementTutTime = 50f, LClickTutTime = 50f,
	pushTutTime = 50f, pullTutTime = 50f,
	spaceTutTime = 50f, shiftTutTime = 50f, activatingTutTime = 50f,
	plateTutTime = 50f;



	public Vector3 buttonActivatingLocation = new Vector3(0,0,0);
	
	/// <summary>
	/// One-shot guard shared by every tutorial branch; once it is false, later entries into the
	/// trigger change nothing.
	/// </summary>
	bool onlyOnceActivating = true;

	/// <summary>
	/// Polls every half second while startTahuCam is true, so the movement prompt appears only
	/// after that ends; the guard is cleared here, after the wait, not when the coroutine starts.
	/// </summary>
	public IEnumerator MovementDelay()
	{
		while (cameraController.startTahuCam) 
		{
			yield return new WaitForSeconds(.5f);
		}
		onlyOnceActivating = false;

		pulseGUI.timerTime = movementTutTime;
		pulseGUI.tutorialToRun = 1;
		pulseGUI.showMovement = true; 
	}


	void OnTriggerEnter(Collider other)
	{
		if (other)
		{
			// Only a PlayerController on the entering collider's own object counts.
			if (other.transform.GetComponent<PlayerController>() )
			{
				pulseGUI = other.transform.GetComponentInChildren<PulseGUI>();
				cameraController = Camera.mainCamera.GetComponent<CameraController>();
				if(pulseGUI)
				{
					if(tutorialType == eTutorialType.Movement && onlyOnceActivating)
					{
						StartCoroutine("MovementDelay"); 
					}
					if(tutorialType == eTutorialType.LClickToThrow && onlyOnceActivating)
					{
						onlyOnceActivating = false;
						pulseGUI.timerTime = LClickTutTime;
						pulseGUI.tutorialToRun = 2;
						pulseGUI.showLClick = true;
					}
					if(tutorialType == eTutorialType.LClickToPush && onlyOnceActivating)
					{
						onlyOnceActivating = false;
						pulseGUI.timerTime = pushTutTime;
						pulseGUI.tutorialToRun = 3;
						pulseGUI.showPush = true;
					}
					if(tutorialType == eTutorialType.LClickToPull && onlyOnceActivating)
					{
						onlyOnceActivating = false;
						pulseGUI.timerTime = pullTutTime;
						pulseGUI.tutorialToRun = 4;
						pulseGUI.showPull = true;
					}
					if(tutorialType == eTutorialType.ShiftToRun && onlyOnceActivating)
					{
						onlyOnceActivating = false;
						pulseGUI.timerTime = shiftTutTime;
						pulseGUI.tutorialToRun = 5;
						pulseGUI.showShift = true;
					}
					if(tutorialType == eTutorialType.SpaceToJump && onlyOnceActivating)
					{
						onlyOnceActivating = false;
						pulseGUI.timerTime = spaceTutTime;
						pulseGUI.tutorialToRun = 6;
						pulseGUI.showSpace = true;
					}
					if(tutorialType == eTutorialType.Activating && onlyOnceActivating)
					{
						onlyOnceActivating = false;
						pulseGUI.timerTime = activatingTutTime;
						pulseGUI.tutorialToRun = 7;
						pulseGUI.showActivating = true;
					}
					// Besides the show flag, sets two PulseGUI flags to true and marks the prompt
					// as a pressure plate, with tutorial number 8.
					if(tutorialType == eTutorialType.PressurePlate && onlyOnceActivating)
					{
						pulseGUI.showActivating = true; 
						pulseGUI.onlyOnceActivating = true;
						pulseGUI.instantiateOnce = true;
						pulseGUI.isPressurePlate = true; 
						onlyOnceActivating = false;

						pulseGUI.timerTime = plateTutTime;
						pulseGUI.tutorialToRun = 8;
					}
					// Reuses the Activating number 7 and activatingTutTime, adding isButton and
					// passing buttonActivatingLocation to the PulseGUI.
					if(tutorialType == eTutorialType.Button && onlyOnceActivating)
					{
						onlyOnceActivating = false;
						pulseGUI.isButton = true;
						pulseGUI.activatingLocation = buttonActivatingLocation;
						pulseGUI.timerTime = activatingTutTime;
						pulseGUI.tutorialToRun = 7;
						pulseGUI.showActivating = true;
					}
				}
			}
		}
	}
	public eTutorialType CurrentTutorial()
	{
		return tutorialType;
	}
}
