/*
 * Spawns EnemySpawn once, at its own position and rotation, after a 0.5 s delay, then does
 * nothing.
 */
using UnityEngine;

public class EnemySpawner : MonoBehaviour {
	public GameObject EnemySpawn;
	public float SpawnTime;
	int SpawnCounter;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(SpawnCounter>=1){
			return;
		}
		SpawnTime+= Time.deltaTime;
		// SpawnTime starts from its inspector value, so a value of 0.3 leaves only 0.2 s to wait.
		if(SpawnTime < .5){
			return;
		}
		Instantiate(EnemySpawn,transform.position,transform.rotation);
		SpawnTime = 0;
		SpawnCounter++;
		
		
	}
}
