/*
 * Keyboard-driven hero. Each unpaused frame, the arrow keys shift it sideways and turn it to face
 * that way, and Z fires from the gun with a 0.3 s cooldown. Damage that brings Hp to zero reloads
 * the first scene.
 */
using UnityEngine;

public class Hero : MonoBehaviour 
{
    public bool OnGround = false;

    public float speed = 0.5f;
    public float jumpspeed = 5;

    public Vector3 myVelocity;
    public Vector3 myPos;
	public GameObject myBullet;

    public GameObject gun;
    public float GunCooldown;
    private float GunFireRate = 0.3f;

    public bool FacingLeft = true;


	public float Hp =  100.0f;
	public float MaxHp = 100.0f;
	
	void Start()
	{
        GunCooldown = GunFireRate;
	}
	
	
	void Update()
	{
        if (GuiManager.Instance.Paused) return;

        TestArrows();
        TestGunFire();
        TestSword();
	}

    void TestSword()
    {
        if (Input.GetKey(KeyCode.X))
        {

        }
    }

    void TestArrows()
    {
        // The position is copied, edited and written back, so holding both arrows cancels out
        // (+speed then -speed) and leaves the hero facing right, because FaceRight runs last.
        myPos = transform.position;
        myVelocity = rigidbody.velocity;
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            myPos.x += speed;
            FaceLeft();
        }
        if (Input.GetKey(KeyCode.RightArrow))
        {
            myPos.x -= speed;
            FaceRight();
        }
        transform.position = myPos;
    }

    void TestGunFire()
    {
        // The cooldown keeps falling while Z is up, so after a pause the next press fires at once;
        // after 1 s idle it sits at -0.7.
        GunCooldown -= Time.deltaTime;
        if(GunCooldown > 0) return;

        if (Input.GetKey(KeyCode.Z))
        {
            Instantiate(myBullet, gun.transform.position, gun.transform.rotation);
            GunCooldown = GunFireRate;
        }
    }

    void FaceLeft()
    {
        transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        FacingLeft = true; 
    }

    void FaceRight()
    {
        transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        FacingLeft = false;
    }



     void TestJump()
    {
        if (Input.GetKey(KeyCode.UpArrow) == true && OnGround == true)
        {
            myPos = new Vector3(0, jumpspeed, 0);
            rigidbody.velocity += myPos;
            OnGround = false;
        }
    }



    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag.Equals("Ground"))
        {
            OnGround = true;
        }
    }

	public void TakeDamage(float Damage)
	{
		// Negative damage heals, capped at MaxHp. The zero check runs before the cap; 100 minus 30
		// leaves 70.
		Hp -= Damage;
		if(Hp <= 0)Die();
		if(Hp > MaxHp)Hp = MaxHp;
	}
	
	void Die()
	{
		Application.LoadLevel(0);
	}
	
	

}
