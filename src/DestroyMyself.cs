using UnityEngine;

public class DestroyMyself : MonoBehaviour {

	public float lifeTime = 2f;

	// Update is called once per frame
	void Update () {
		// Uses scaled time, so the debug speed keys shorten the effective lifetime.
		lifeTime -= Time.deltaTime;
		if (lifeTime < 0) {
			Destroy(gameObject);
		}
	}
}
