/*
 * A singleton kept across scene loads. Any later copy destroys itself in Awake, so the first
 * instance and its bDreambot3000 flag persist.
 */
using UnityEngine;

public class Easteregg : MonoBehaviour {

	public bool bDreambot3000;
	private static Easteregg instance;
	public static Easteregg Instance {
		get {
			return instance;
		}
	}

	void Awake() {
		if (instance != null) {
			Destroy (gameObject);
			return;
		}
		
		instance = this;
		DontDestroyOnLoad (transform.gameObject);
		DontDestroyOnLoad (this);
	}
}
