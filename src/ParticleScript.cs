using UnityEngine;

public class ParticleScript : MonoBehaviour
{
    private TextureArrayScript textureArrayScript;

	// Use this for initialization
	void Start ()
	{
        
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
