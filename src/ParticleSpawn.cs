using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]

public class ParticleSpawn : MonoBehaviour {
	

	public Material[] materialArray;
	
	private float maxTime = 100.0f; //How often things are changed
	private float timer = 100.0f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		timer -= Time.deltaTime;
		if(timer <= 0.0f){
			int val = Random.Range(1,6);
			particleSystem.renderer.material = materialArray[val];
			timer = maxTime;
		}
	}
}
