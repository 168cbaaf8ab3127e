using UnityEngine;

/// <summary>
/// Holds no behaviour yet; it only takes a place on trigger objects.
/// </summary>
public class TriggerWordBubble : MonoBehaviour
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
