/*
 * Rocks an object back and forth by turning it RotateDir degrees every physics step. The direction
 * flips every TimeToRotate seconds.
 */
using UnityEngine;

public class SubtleMove : MonoBehaviour
{
    public Vector3 RotateDir = new Vector3(0, 0, 0);
    private float RotateCount;
    public float TimeToRotate = 20f;
    public Vector3 RotateAround;
    

    // Use this for initialization
    void Start () 
    {
	
	}
	
	void FixedUpdate () 
    {
        // RotateCount starts at 0, so the first step already flips the direction. After that, each
        // swing lasts TimeToRotate seconds.
        if (RotateDir != Vector3.zero)
        {
            RotateCount -= Time.fixedDeltaTime;
            transform.Rotate(RotateDir);
            if (RotateCount <= 0)
            {
                RotateDir *= -1;
                RotateCount = TimeToRotate;
            }
        }
      


	}
}
