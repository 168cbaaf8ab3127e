/*
 * Drives the player ship and the objects it has caught in orbit. FixedUpdate does nothing while
 * the ship is dead or the game is paused. Otherwise it sets velocity from the input axes, checks
 * the shield button, spins the caught objects around the ship, and counts down the invincibility
 * timer. Objects stay in orbit only while the shield is held, because each step without it
 * releases all of them toward the mouse or right-stick target. Each hit moves Istate one step from
 * full to wing to tail to dead, and other scripts reach the ship through the static Instance set
 * in Awake.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HeroShip : MonoBehaviour
{
    /// <summary>
    /// TakeHit moves through these values in order, one per hit that gets through.
    /// </summary>
    protected const int STATE_FULL = 0;
    protected const int STATE_WING = 1;
    protected const int STATE_TAIL = 2;
    protected const int STATE_DEAD = 3;

    protected Vector3 myVelocity;
    protected Vector3 myPos;


	public float speed = 0.5f;
	protected Vector2 direction = new Vector2 (-1f, 0f);

	public GameObject Shield;
	public GameObject Ship;
    protected Done_Boundary boundary;
    public GameObject VFXDie;
    public GameObject VFXLoseWing;
    public GameObject VFXLoseTail;
    [HideInInspector]
	public Vector3 ReleaseDirection;
    public bool ImDead;
    public GameObject Head;
    public GameObject Tail;
    public GameObject Wings;

    public AudioClip Catching;
    public AudioClip ReleaseMe;
    public AudioClip Death;
    public AudioClip Hit;
    public bool Invincible = false;
    public bool DInvincible = false;
    public bool KeysEnabled;
    public GameObject DreamCar;
    public float Iperiod = 1.5f;
    GameObject goEaster;
    public bool bCheckpoint;
    public Vector3 CheckPoint;
    public int Istate;
    public int LastCheckpointStopState = -1;
    /// <summary>
    /// Set in Awake, so it is null until a HeroShip wakes, and the last one to wake wins.
    /// </summary>
    private static HeroShip instance = null;

    public static HeroShip Instance { get { return instance; } }
    void Awake()
    {
        instance = this;
    }
	// Use this for initialization
	void Start ()
    {
        // Start needs a "Easter Egg" object carrying Easteregg, or the next line throws. In that
        // mode the body parts are hidden and only DreamCar is shown.
        goEaster = GameObject.Find("Easter Egg");
        if (goEaster.GetComponent<Easteregg>().bDreambot3000)
        {
            Head.renderer.enabled = false;
            Tail.renderer.enabled = false;
            Wings.renderer.enabled = false;
            DreamCar.renderer.enabled = true;

        }



    }
    public float distanceFromCamera = -30f;
    public List<iOrbit> arSatellite = new List<iOrbit>();
    public int OrbitLimit;

    void FixedUpdate()
    {
        if (ImDead) return;
        if (GuiManager.Instance.Paused) return;

        UpdateMovement();
        TestShield();
        UpdateSatellite();
        // The countdown freezes while paused or dead. After a hit sets Iperiod to 1, with a 0.02
        // fixed step, invincibility ends about 50 steps later.
        Iperiod -= Time.fixedDeltaTime;
        if (Iperiod < 0)
            Invincible = false;
    }

    void WingDie()
    {
        Instantiate(VFXLoseWing, transform.position, transform.rotation);
        audio.PlayOneShot(Hit);
        Wings.renderer.enabled = false;
        Istate = STATE_WING;
    }
    void TailDie()
    {
     
        Main.Instance.SFX.PlayOneShot(Hit);
        Instantiate(VFXLoseTail, transform.position, transform.rotation);
        Tail.renderer.enabled = false;
        Istate = STATE_TAIL;
     
    }
    void IsDead()
    {
        if (goEaster.GetComponent<Easteregg>().bDreambot3000)
        {
         
            DreamCar.renderer.enabled = false;

        }
        Main.Instance.SFX.PlayOneShot(Death);
        Instantiate(VFXDie, transform.position, transform.rotation);
        Head.renderer.enabled = false;
        // Turning off the collider and setting ImDead stops further hits and halts FixedUpdate.
        // Caught objects are let go and the GUI moves to pre-game-over.
        collider.enabled = false;
        ImDead = true;
        Shield.SetActive(false);
        ReleaseOrbitingObjects();
        GuiManager.Instance.Istate = GuiManager.ScrState.STATE_PRE_GAMEOVER;
        Istate = STATE_DEAD;
    }
   
	/// <summary>
	/// Velocity is the axis value times speed, so a full right push at speed 0.5 gives 0.5 units
	/// per second. With keys disabled the last velocity stays in place.
	/// </summary>
	void UpdateMovement()
    {
        if (KeysEnabled)
        {
            float Horizontal = Input.GetAxis("Horizontal");
            float Vertical = Input.GetAxis("Vertical");

            Horizontal *= speed;
            Vertical *= speed;

            myPos = new Vector3(Horizontal, Vertical, 0);
            this.rigidbody.velocity = myPos;
            // Resets z to 0 every step so physics cannot drift the ship off the play plane.
            transform.position = new Vector3(this.transform.position.x, this.transform.position.y, 0);
        }
    }
    void UpdateNewMovementCode()
    {
        if (KeysEnabled)
        {
            float Horizontal = Input.GetAxis("Horizontal");
            float Vertical = Input.GetAxis("Vertical");
            rigidbody.position = new Vector3(Mathf.Clamp(rigidbody.position.x, boundary.xMin, boundary.xMax), 0.0f, Mathf.Clamp(rigidbody.position.y, boundary.yMin, boundary.yMax));

        }
    }
    void TestShield()
    {
        // The shield is held by Fire1 or by the RTrigger axis below -0.3.
        if (Input.GetButton("Fire1") || Input.GetAxis("RTrigger") < -0.3f)
        {
            Shield.SetActive(true);
        }
        else
        {
            Shield.SetActive(false);
            // Runs every step the shield is down. With an empty list it only resets the shield
            // alpha.
            ReleaseOrbitingObjects();
        }

    }

    void TestOrbitFire()
    {
        Vector3 MousePos = Input.mousePosition;
        MousePos.z = 30f;
        MousePos = Camera.main.ScreenToWorldPoint(MousePos);
        // Only draws a debug line from the ship to the point under the mouse, 30 units from the
        // camera.
        Debug.DrawLine(this.transform.position, MousePos);

    }
    
    void ReleaseOrbitingObjects()
    {
        // Get mouse / touch position;
        Vector3 MousePos = Input.mousePosition;
        // Sets the depth in front of the camera that ScreenToWorldPoint projects the mouse to.
        MousePos.z = 30f;

        
        MousePos = Camera.main.ScreenToWorldPoint(MousePos);


        // Get second joystick position. 
        float x = Input.GetAxis("RHorizontal"); 
        float y = Input.GetAxis("RVertical");

        // A right stick past the 0.3 dead zone overrides the mouse. With x=0.5, y=0.5 the target
        // is the ship position plus (4, -4).
        if (x > 0.3f || x < -0.3f || y > 0.3f || y < -0.3f)
        {
            y *= -1;  // Inverted Hack
            MousePos = new Vector2(x*8, y*8);
            MousePos += this.transform.position;

        }

        // Each object gets its own direction, from its own position toward the shared target. It
        // is then unparented, and one sound plays per object.
        for (int i = 0; i < arSatellite.Count; i++)
        {
            if (arSatellite[i] != null)
            {
                CalcReleaseDirection(MousePos, arSatellite[i].GetGameObject().transform.position);
                arSatellite[i].ReleaseFromOrbit(this, ReleaseDirection);
                arSatellite[i].GetGameObject().transform.parent = null;
                Main.Instance.SFX.PlayOneShot(ReleaseMe);

            }
        }
        // Emptying the list frees every orbit slot, and the alpha goes back to fully opaque.
        arSatellite.Clear();
        arSatellite.TrimExcess();
        Color c = Shield.GetComponent<ParticleSystem>().startColor;
        c.a = 1f;
        Shield.GetComponent<ParticleSystem>().startColor = c;
    }
    /// <summary>
    /// Writes the result to the ReleaseDirection field, which the caller reads right after.
    /// Normalizing happens before z is zeroed, so the result is shorter than 1 when the two points
    /// differ in z.
    /// </summary>
    void CalcReleaseDirection(Vector3 pos, Vector3 OrbitPos)
    {
        // Work out the direction - it'll be a vector.  
        ReleaseDirection = (pos - OrbitPos);

        // Normalize so the length is 1
        ReleaseDirection.Normalize();

        // Account for the Y differencial
        ReleaseDirection.y *= 1;
        // Lock him to the Z axis.
        ReleaseDirection.z = 0;


        Debug.DrawLine(OrbitPos, ReleaseDirection * 10,    Color.green,2f);

    }
    /// <summary>
    /// Entries whose object is gone are removed. The others turn around the ship's z axis by 1000
    /// times fixedDeltaTime, which is 20 degrees at a 0.02 step.
    /// </summary>
    void UpdateSatellite()
    {
        TestOrbitFire();
        for (int i = 0; i < arSatellite.Count; i++)
        {
            if (arSatellite[i].GetGameObject() == null)
            {
                arSatellite.RemoveAt(i);
                arSatellite.TrimExcess();
            }
            else
            {
                arSatellite[i].RotateAround(this.transform.position, new Vector3(0, 0, 1), 100 * 10 * Time.fixedDeltaTime);
            }
        }
    }
    /// <summary>
    /// Refuses once Count reaches OrbitLimit; a limit of 3 accepts only at counts 0, 1 and 2. A
    /// limit of 0 always returns here, which keeps the alpha division below from dividing by zero.
    /// The component lookup tries Bullet, then BulletHoming, then EnemyKamikaze. If none is found
    /// nothing is added, but the alpha and tutorial updates still run. Alpha fades with fill: one
    /// caught object out of a limit of 4 gives 0.75.
    /// </summary>
    public void AddToOrbit(GameObject satellite)
    {
        // If our Arry is full we just exit, 
        if (arSatellite.Count > OrbitLimit - 1) return;

        // if it a Lazer packet that's hit us, bail out.
        if (satellite.tag.Equals("EnergyWeapon")) return;

        iOrbit myOrbitScript = satellite.GetComponent<Bullet>();
        if (myOrbitScript == null)
            myOrbitScript = satellite.GetComponent<BulletHoming>();

        if (myOrbitScript == null)
            myOrbitScript = satellite.GetComponent<EnemyKamikaze>();

        if (myOrbitScript != null)
        {

            Main.Instance.SFX.PlayOneShot(Catching);
            myOrbitScript.AddToOrbit(this);
            arSatellite.Add(myOrbitScript);
        }
        Color c = Shield.GetComponent<ParticleSystem>().startColor;
        c.a = 1 - ((float)arSatellite.Count / OrbitLimit);
        Shield.GetComponent<ParticleSystem>().startColor = c;
        // Any call that passes the two early returns moves tutorial step 2 to 3.
        if (GuiManager.Instance.iTutorialState == 2)
            GuiManager.Instance.iTutorialState = 3;
 

    }

    /// <summary>
    /// Either invincibility flag ignores the hit completely. Every hit that lands, even the fatal
    /// one, restarts one second of invincibility.
    /// </summary>
    public void TakeHit()
    {
        if (Invincible) return;
        if (DInvincible) return;
        // In this mode one hit kills; IsDead sets the dead state, so the switch below does nothing more.
        if (Easteregg.Instance.bDreambot3000)
        {
        
            IsDead();
 
        }


        switch (Istate)
        {

            case STATE_FULL: WingDie();
                break;
            case STATE_WING: TailDie();
                break;
            case STATE_TAIL: IsDead();
                break;
            case STATE_DEAD: break;
        }

        Iperiod = 1f;
        Invincible = true;
    }

}
/// <summary>
/// Serializable lets Unity show the four limits in the Inspector when this is used as a field.
/// </summary>
[Serializable]
public class Done_Boundary 
{
	public float xMin, xMax, yMin, yMax;
}
