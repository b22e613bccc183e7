using UnityEngine;

public class RiverTexAnim : MonoBehaviour
{
	Material mat;
	
	// Use this for initialization
	void Start ()
	{
		mat = renderer.material;
	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector2 offset = mat.mainTextureOffset;
		
		offset.y += 0.2f*Time.deltaTime;
		
		mat.mainTextureOffset = offset;
	}
}
