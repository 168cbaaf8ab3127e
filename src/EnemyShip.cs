/*
 * Base enemy behaviour: Start runs the virtual RunStart, which resets Hp, the bar rect, a random
 * wave phase, the starting height and the gun cooldown. Each unpaused physics step calls the
 * virtual RunUpdate unless ImDead is set; RunUpdate waits out WaitUntil and then moves by
 * iMoveState. The iOrbit members let the hero ship capture an enemy as an orbiting weapon and
 * release it. Dead, guarded by Istate, scores the ship once and destroys it.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(AudioSource))]

public class EnemyShip : MonoBehaviour, iOrbit
{
    /// <summary>
    /// Each value selects one Update method in RunUpdate; WAVE runs UpdatePingPong.
    /// </summary>
    public enum MoveStates
    {
        MOVESTATE_CIRCLE,
        MOVESTATE_ARRAY,
        MOVESTATE_WAVE,
        MOVESTATE_MOVE_STRAIGHT,
        MOVESTATE_STOP
    };
    #region Status Bits
    //GUI
    public Vector2 HpBarOffset;
    public Texture2D bmpHealthbarBKG;
    public Texture2D bmpHealthbarCurrent;
    public Rect RectHealthBar;
    public Rect RectHealthTotal;

    float Initial_Y;

    //VFX
    public GameObject VFXDie;
    public GameObject VFXPoints;
    public bool ImDead;

    public bool isLinkedToCamera;

    public float Spawnlifet;

    public AudioClip Clang;
    public AudioClip SFXdie;
    
    public const int STATE_ALIVE = 0;
    public const int STATE_DEAD = 1;

    public int ScoreValue;
    

    /// <summary>
    /// Seconds to hold before moving, counted down in fixed steps. Even 0 costs one step, because
    /// movement starts only once the value is below zero.
    /// </summary>
    public float WaitUntil;
    public int Istate;

    public float ScreenTime = 0;

    public MoveStates iMoveState;
    public bool Move = false;
    #endregion

    #region Properties
    /// <summary>
    /// Fraction of health left, for example 5 / 10 = 0.5. Both values are floats, so a MaxHp of 0
    /// gives infinity or NaN rather than an exception.
    /// </summary>
    public float HpPer
        {
            get { return Hp / MaxHp; }
        }
    #endregion

    //User available inspector modifiables
    #region Public vars
    
    /////////////////
    // Health
   
    public float Hp = 10;
    public float MaxHp = 10;


    //////////////////
    // Movements
    public Vector2 direction = new Vector2(-1, 0);
	public float Speed = 1f;
    public float Stop = 3.0f;
    public Transform GunFirePoint;
    protected float Rantime;
    public float GunFireRate = 5.0f;
	public Color colorStart = Color.white;
	public Color colorEnd = Color.black;
	public float duration = 1.0F;
    /// <summary>
    /// UpdateArray cycles through every entry, while the straight, stop, wave and distant circle
    /// states use only entry 0. Those states need a non-empty list or indexing throws.
    /// </summary>
    public List<Vector3> Directions = new List<Vector3>();
    public float MoveTime = 0.5f;

    //////////////////
    //Weapon Systems
    protected float MoveCounter;
    protected int dirIndex;

    public GameObject Bullet;
    public float GunCooldown;
    public string TagToDestroy;

    #endregion

    #region Main routine
    void Start()
    {
        RunStart();
        MoveCounter = MoveTime;
    }

    protected virtual void RunStart()
    {
        Hp = MaxHp;
        
        RectHealthBar = new Rect(0, 0, Screen.width/2, 10);
        RectHealthTotal = RectHealthBar;
        Rantime = Random.value;
        Initial_Y = transform.position.y;
        GunCooldown = GunFireRate;
        
    }


    void FixedUpdate()
    {
        
        if (ImDead) return;
        if (GuiManager.Instance.Paused) return;

        RunUpdate();
       
    }

    protected virtual void RunUpdate()
    {
        if (WaitUntil >= 0)
        {
            WaitUntil -= Time.fixedDeltaTime;
            return;
        }


        switch (iMoveState)
        {
            case MoveStates.MOVESTATE_CIRCLE: UpdateCircle();
                break;
            case MoveStates.MOVESTATE_ARRAY: UpdateArray();
                break;
            case MoveStates.MOVESTATE_WAVE: UpdatePingPong();
                break;
            case MoveStates.MOVESTATE_MOVE_STRAIGHT: UpdateMoveStraight();
                break;
            case MoveStates.MOVESTATE_STOP: UpdateStop();
                break;
        }

       
    }

    protected void UpdateArray()
    {
        // Each direction lasts MoveTime; for example, 0.5 s at a 0.02 s step is 25 steps, and the
        // index wraps to 0 after the last entry. Translate works in local space and is not scaled
        // by time.
        MoveCounter -= Time.fixedDeltaTime;
        if (MoveCounter <= 0)
        {
            MoveCounter = MoveTime;
            dirIndex++;
            if (dirIndex > Directions.Count - 1) dirIndex = 0;
        }
        

        transform.Translate(Directions[dirIndex] *Speed);
    }

    protected void UpdateCircle()
    {
        Vector3 v3Center = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 0));
        v3Center.z = 0;

        // Beyond 20 units from the hero the ship moves straight; within that range it circles the
        // hero 2 degrees per step about the negative Z axis.
        if (Vector3.Distance(transform.position, HeroShip.Instance.transform.position) > 20)
        {
            UpdateMoveStraight();
            return;
        }

        transform.RotateAround(HeroShip.Instance.transform.position, Vector3.back, 2);

    }

    protected void UpdateMoveStraight()
    {
        transform.Translate(Speed * Directions[0]);
    }
    protected void UpdateStop()
    {
        // The ship moves along entry 0 while Stop counts down. Once Stop is below zero, Move is
        // set and the ship halts for good, since Stop is never refilled.
        if (!Move) 
        {
            transform.Translate(Speed * Directions[0]);
            Stop -= Time.fixedDeltaTime;
        }
        if(Stop < 0) Move = true;
    }

    protected void UpdateScatter()
    {

    }

    protected void UpdatePingPong()
    {
        transform.Translate(Speed * Directions[0]);

        // PingPong runs from 0 to 0.2 and back, so y swings between Initial_Y and Initial_Y + 1.4,
        // and z is forced to 0.
        transform.position = new Vector3(transform.position.x, Mathf.PingPong(Time.time + Rantime, 0.2f) * 7 + Initial_Y, 0);
    }




    #endregion

    #region iOrbit
    public GameObject GetGameObject()
    {
        if(gameObject == null) return null;
        return gameObject;
    }
   
    public void AddToOrbit(HeroShip myShip)
    {
        // Turns the ship into a hero weapon: it gets a new layer and tag, targets Enemy-tagged
        // objects, stops moving on its own and rides along as a child of the hero.
        gameObject.layer = LayerMask.NameToLayer("Hero Weapon");
        TagToDestroy = "Enemy";
        Speed = 0;
        transform.parent = myShip.transform;
        gameObject.tag = "Player";
    }

   
    public virtual void RotateAround(Vector3 point, Vector3 axis, float Angle)
    {
        transform.RotateAround(point, axis, Angle);
    }

    public void ReleaseFromOrbit(HeroShip myShip, Vector3 vDir)
    {
        // The new speed is the rigidbody's current speed plus 0.5, so 2 becomes 2.5. The ship then
        // faces vDir and leaves the hero's hierarchy.
        float vel = rigidbody.velocity.magnitude;

        transform.rotation = Quaternion.LookRotation(vDir);

        Speed = vel + 0.5f;
        transform.parent = null;
    }
    #endregion

    protected virtual void Dead()
    {
        // A ship already dead is not counted again. Remove does nothing if the ship is not in the list.
        if (Istate == STATE_DEAD) return;
        Istate = STATE_DEAD;
        GuiManager.Instance.scorecount += ScoreValue;

        HeroShip.Instance.arSatellite.Remove(this);
        HeroShip.Instance.arSatellite.TrimExcess();
        GameObject Points = (GameObject)Instantiate(VFXPoints, transform.position, transform.rotation);
        GameObject VFXs = (GameObject)Instantiate(VFXDie, transform.position, transform.rotation);
        
        Destroy(gameObject);
    }

    protected void OnCollisionEnter(Collision col)
    {
        // Only objects tagged TagToDestroy that also carry a HeroShip get a reaction: a clang on
        // Main's shared source, a hit to the hero, and this ship's death.
        if (!col.gameObject.tag.Equals(TagToDestroy))
        {
            return;
        }
        else
        if (col.gameObject.GetComponent<HeroShip>() != null)
        {
            Main.Instance.SFX.PlayOneShot(Clang);
            col.gameObject.GetComponent<HeroShip>().TakeHit(); // Also take damage if you collide with the hero
            Dead();
            return;
        }
    }
    public virtual void TakeHit()
    {
        // A base ship dies on any hit while alive and ignores hits once dead; subclasses override
        // this to use Hp.
        switch (Istate)
        {
            case STATE_ALIVE: Dead(); break;
            case STATE_DEAD: break;
        }         
    }
}
