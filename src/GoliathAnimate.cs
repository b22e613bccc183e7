/*
 * Shakes the camera with fixed values, plays this object's AudioSource and moves the depth fog to
 * BossChasePlayer; Start must run first to cache the camera controller and audio source.
 */
using UnityEngine;

public class GoliathAnimate : MonoBehaviour 
{
    private CameraController cameraController;
    AudioSource audioSource;

    public GoliathAnimate() { }

	// Use this for initialization
	void Start () 
    {
        this.cameraController = Camera.mainCamera.GetComponent<CameraController>();
        audioSource = this.GetComponent<AudioSource>();
	}
	
    public void CamShake()
    {
        this.cameraController.CameraShake(3f,5f, 4f);
        audioSource.Play();
        DepthFogController.instance.AnimateFogChange(2.0f, DepthFogController.eFogOptions.BossChasePlayer);
    }
}
