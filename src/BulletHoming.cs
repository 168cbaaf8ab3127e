/*
 * A Bullet that homes on the first object tagged TagToDestroy, flying straight at it and facing it
 * each step. It is destroyed if the target is gone, and being rotated in orbit switches it
 * permanently to straight flight.
 */
using UnityEngine;

public class BulletHoming : Bullet, iOrbit {
	
	public GameObject target;
	public bool bHoming = true;
	
	protected override void RunStart() {
		// The target is looked up only once; if none is found it stays null, and the first homing
		// step destroys the bullet.
		target = GameObject.FindGameObjectWithTag (TagToDestroy);
	}
	
	protected override void BulletUpdate () {
		if (bHoming == false) {
			base.BulletUpdate ();
			return;	
		}
		
		if (target == null) {
			Destroy(gameObject);
			return;
		}
		
		Vector3 directionVector = target.transform.position - transform.position;
		directionVector.Normalize ();
		// Moves speed units per step along the unit vector to the target.
		transform.position += directionVector * speed;
		transform.LookAt (target.transform.position);
		
	}
	
	public override void RotateAround(Vector3 point, Vector3 axis, float Angle) {
		transform.RotateAround(point, axis, Angle);
		bHoming = false;
	}
}
