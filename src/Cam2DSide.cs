using UnityEngine;

/// <summary>
/// Keeps this object on the hero's x and y while preserving its own depth.
/// </summary>
public class Cam2DSide : MonoBehaviour {

	public GameObject myHero;

	// Use this for initialization
	void Start () {
		myHero = GameObject.Find ("Hero");
	}
	
	// Update is called once per frame
	void Update () {
		// Fails if no object named Hero existed at start.
		Vector3 vpos = myHero.transform.position;
		vpos.z = transform.position.z;
		transform.position = vpos;
	}
}
