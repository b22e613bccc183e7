/*
 * Spawns a random prefab from sourcePrefabList at a uniformly random point inside a box of the
 * given size around the start position, then waits a new random delay before the next spawn.
 */
using UnityEngine;

public class RandomSpawnVolume : MonoBehaviour
{
	public GameObject[] sourcePrefabList;
	
	public float minSpawnDelay;
	public float maxSpawnDelay = 1f;
	
	private float spawnTimer;
	
	public bool spawnEnabled = true;
	
	private Vector3 center;
	
	public Vector3 size;
	
	// Use this for initialization
	void Start ()
	{
		// Cached once, so moving the object later does not move the spawn box, even though the
		// gizmo follows the object.
		center = transform.position;
		
		spawnTimer = Random.Range(minSpawnDelay,maxSpawnDelay);
		
		if(sourcePrefabList.Length == 0)
		{
			Debug.LogWarning(name + " has no spawnable prefabs. You should probably look into that.");
			enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(spawnEnabled)
		{
			if(spawnTimer > 0)
			{
				spawnTimer -= Time.deltaTime;

				if(spawnTimer <= 0)
				{	
					int randIndex = Random.Range(0,sourcePrefabList.Length);
					
					Vector3 spawnPoint = new Vector3(Random.Range(center.x - size.x/2f, center.x + size.x/2f),
													Random.Range(center.y - size.y/2f, center.y + size.y/2f),
													Random.Range(center.z - size.z/2f, center.z + size.z/2f));
					Instantiate(sourcePrefabList[randIndex],spawnPoint,Quaternion.identity);
		
					ResetTimer();
				}
				
			}
			else if(spawnTimer <= 0 && minSpawnDelay > 0 && maxSpawnDelay > 0)
			{
				ResetTimer();
			}
		}
	}
	
	public void ResetTimer()
	{
		spawnTimer = Random.Range(minSpawnDelay,maxSpawnDelay);
	}
	
	void OnDrawGizmos ()
	{
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireCube(transform.position, size);
		Gizmos.DrawCube(transform.position, new Vector3(0.5f,0.5f,0.5f));
	}
}
