/*
 * A projectile that moves along its facing each physics step and is removed when its lifetime runs
 * out or it leaves the screen. It can be captured into the hero's orbit by AddToOrbit, which makes
 * it a hero weapon parented to the ship, and later fired off by ReleaseFromOrbit. Every removal
 * path goes through DestroyNicely, which takes it off HeroShip's satellite list. On a collision
 * with its TagToDestroy target it damages the hero, an iOrbit enemy or bullet, or a Boss, and then
 * dies.
 */
using UnityEngine;

public class Bullet : MonoBehaviour, iOrbit{
	
	public GameObject vfxDie;
	public float speed = 2.0f;
	public float lifetime = 10.0f;
	public bool StayAliveOutOfScreen;
	public string TagToDestroy = "Player";
	public AudioClip MeteorExplodeSFX;
	
	// Use this for initialization
	void Start () {
		RunStart ();
	}
	
	/// <summary>
	/// Hook run once from Start; BulletHoming uses it to pick its target.
	/// </summary>
	protected virtual void RunStart() {
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		// While paused, neither movement nor the lifetime countdown advances.
		if(GuiManager.Instance.Paused){
			return;
		}
		BulletUpdate ();
		// Counts down in fixed steps; for example, the default 10 with a 0.02 s step lasts 500
		// steps.
		lifetime -= Time.fixedDeltaTime;
		if (lifetime < 0.0f) {
			KillBullet();
		}
		// When set, only lifetime or a hit can remove the bullet.
		if(StayAliveOutOfScreen){
			return;
		}
		Vector3 screenPos = Camera.main.WorldToScreenPoint (transform.position);


		// Leaving the screen removes the bullet without spawning vfxDie.
		if(!CameraScript.Instance.WithinScreen(transform.position)){
			DestroyNicely();
		}
	}

	/// <summary>
	/// Removes the bullet from the hero's satellite list first so that the list doesn't keep a
	/// reference to it.
	/// </summary>
	protected void DestroyNicely() {
		HeroShip.Instance.arSatellite.Remove(this);
		HeroShip.Instance.arSatellite.TrimExcess();
		Destroy(gameObject);
	}
	
	protected virtual void BulletUpdate() {
		// Moves speed units per physics step along the bullet's forward axis, without scaling by
		// time.
		transform.position += transform.TransformDirection (Vector3.forward) * speed;
	}

	/// <summary>
	/// Spawns vfxDie at the bullet if it is assigned, then removes the bullet.
	/// </summary>
	protected virtual void KillBullet() {
		if (vfxDie != null) {
			Instantiate (vfxDie, transform.position, transform.rotation);		
		}
		DestroyNicely ();
	}

	public void TakeHit() {
		// A parent means the bullet is orbiting the hero (AddToOrbit sets it), so it is taken off
		// the satellite list first.
		if (transform.parent != null) {
			HeroShip.Instance.arSatellite.Remove (this);
			HeroShip.Instance.arSatellite.TrimExcess ();	
		}
		KillBullet ();
	}
	
	public GameObject GetGameObject() { // from iOrbit
		// Unity's overloaded equality treats a destroyed object as null.
		if (gameObject == null) {
			return null;
		}
		return gameObject;
	}

	public void AddToOrbit(HeroShip myShip) {
		// Turns an enemy shot into a hero weapon by changing its layer, tag and target tag. Speed
		// 0 and a huge lifetime keep it held, and parenting makes it follow the ship.
		gameObject.layer = LayerMask.NameToLayer("Hero Weapon");
		TagToDestroy = "Enemy";
		speed = 0.0f;
		lifetime = 100000.0f;
		transform.parent = myShip.transform;
		gameObject.tag = "HeroWeapon";
	}
	
	/// <summary>
	/// Virtual so that BulletHoming can stop homing once it is rotated.
	/// </summary>
	public virtual void RotateAround(Vector3 point, Vector3 axis, float Angle) {
		transform.RotateAround(point, axis, Angle);
	}
	
	public void ReleaseFromOrbit(HeroShip myShip, Vector3 vDir) {
		if (gameObject == null) {
			return;
		}
		
		// The new speed is the rigidbody speed plus 0.5, so a magnitude of 1.5 gives 2 units per
		// step. A lifetime of 3 s makes released shots expire.
		float velocity = rigidbody.velocity.magnitude;
		lifetime = 3.0f;
		transform.rotation = Quaternion.LookRotation (vDir);
		speed = velocity + 0.5f;
		transform.parent = null;
		
	}
	
	void OnCollisionEnter(Collision col) {
		// Only objects tagged TagToDestroy count as a hit.
		if(!col.gameObject.tag.Equals (TagToDestroy)) return;
		if(col.gameObject.GetComponent<HeroShip>()!=null) {
			Main.Instance.SFX.PlayOneShot(MeteorExplodeSFX);
			col.gameObject.GetComponent<HeroShip>().TakeHit();
			KillBullet();
			return;
		}
		
		// Tries each component type in order, and the first one found takes the hit.
		iOrbit hitObjectMain = col.gameObject.GetComponent<EnemyShip>();
		if (hitObjectMain == null) { hitObjectMain = col.gameObject.GetComponent<Bullet>(); }
		if (hitObjectMain == null) { hitObjectMain = col.gameObject.GetComponent<BulletHoming>(); }
		if (hitObjectMain == null) { hitObjectMain = col.gameObject.GetComponent<EnemyFrigate>(); }
		if (hitObjectMain == null) { hitObjectMain = col.gameObject.GetComponent<EnemyHeavy>(); }
		if (hitObjectMain == null) { hitObjectMain = col.gameObject.GetComponent<EnemyMine>(); }
		if (hitObjectMain == null) { hitObjectMain = col.gameObject.GetComponent<EnemyKamikaze>(); }
		if (hitObjectMain == null) { hitObjectMain = col.gameObject.GetComponent<EnemyGrunt>(); }
		if (hitObjectMain != null) {
		
			hitObjectMain.TakeHit();
			KillBullet();
			return;
		
		}
		
		// Boss is not handled through iOrbit, so it is checked last.
		if(col.gameObject.GetComponent<Boss>()!=null) {
			col.gameObject.GetComponent<Boss>().TakeHit();
			KillBullet();
			return;
		}
	}
}
