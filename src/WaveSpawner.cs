using UnityEngine;

/// <summary>
/// Holds no behaviour; the spawning is done by WaveTrigger.
/// </summary>
public class WaveSpawner : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
