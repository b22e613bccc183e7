using UnityEngine;

public class PressurePlateCollide : MonoBehaviour {
	
	private ActivatableObject objectToActivate;
	
	//Adjust in inspector
	public bool bossOnly;
	
	private bool fatMokoOnly;	// This variable tells the script if ONLY Fat Moko is on the pressure plate
	
	public bool freezeFatMoko;
	
	// Use this for initialization
	void Start () {
		//Try to grab the ActivatableObject script from the pressure plate
		objectToActivate = GetComponent<ActivatableObject>();
		
		//Kills the script if no activatable object is assigned
		if(!objectToActivate){
			Debug.LogError(transform.name + " has no ActivatableObject! [Required]");
			enabled = false;
		}
	}
	
	//This turns on the object assigned to the plate
	private void OnTriggerEnter(Collider other) {
		
		if(other){
			
			//All characters
			BossController bossScript = other.transform.GetComponent<BossController>();
			FatMokoAnimSound fatMokoSound = other.transform.GetComponent<FatMokoAnimSound>();
			PlayerController playerScript = other.transform.GetComponent<PlayerController>();
			
			//If Fat Moko is on the plate, roll him to its center
			if(fatMokoSound && !bossOnly){
				// Activate Fat Moko only
				other.GetComponent<FatMokoController>().RollToPoint(transform.position);
				Camera.main.GetComponent<CameraController>().SoftLockOff();
				
				// Activate the plate ONLY if Fat Moko steps on it first... HE rules this area
				if(!fatMokoOnly){
					objectToActivate.StartActivate();
					fatMokoOnly = true;
				}
			}
			
			// Activate Moko Normally
			if(playerScript && !bossOnly){
				objectToActivate.StartActivate();
			}				
			
			//Only the boss can activate this
			if(bossScript && bossOnly){
				objectToActivate.StartActivate();
			}	
		}
	}
	
	//This turns the object off
	void onTriggerStay(Collider other){
		if(!other){
			objectToActivate.Deactivate();
		}
	}
	
	//This turns off the object
	private void OnTriggerExit(Collider other) {
		
		//All Characters
		BossController bossScript = other.transform.GetComponent<BossController>();
		FatMokoController fatMokoScript = other.transform.GetComponent<FatMokoController>();
		FatMokoAnimSound fatMokoSound = other.transform.GetComponent<FatMokoAnimSound>();
		PlayerController playerScript = other.transform.GetComponent<PlayerController>();
		
		//Turn off fat moko alone...
		if(fatMokoScript && !bossOnly && !fatMokoSound.animateTexture.isAnimating && fatMokoOnly){
			fatMokoSound.activating = false;
			fatMokoOnly = false;
			objectToActivate.Deactivate();
			fatMokoSound.CloseEyesGrumpy();
		}
		
		//Sometimes Normal Moko will walk over and cause issues...
		if(playerScript && !bossOnly && !fatMokoOnly){
			objectToActivate.Deactivate();
		}
		
		//Boss can turn off plate as well
		if(bossScript && bossOnly){
			objectToActivate.Deactivate();
		}	
	}

}
