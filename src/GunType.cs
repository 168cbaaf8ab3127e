/*
 * Turret that, while unpaused and on screen, sweeps its pitch back and forth between RotationMin
 * and RotationMax and fires Bullet in bursts separated by pauses.
 */
using UnityEngine;

public class GunType : MonoBehaviour 
{
    #region User Accessible Variables
    public float TimeBetweenBullets = 5.0f;
    public float TimeFiringBurst = 1.0f;
    public float TimeBetweenBursts = 6.0f;
    public float RotationMin;
    public float RotationMax;
    public float RotationTime = 1.0f;
    #endregion

    #region Instance Variables
    protected float RotationDirection = 1;
    protected iOrbit MySelf;
    public GameObject Bullet;
    protected float GunCooldown;
    protected string TagToDestroy;

    protected float BurstCooldown;
    protected float BurstWindDown;
    #endregion


    void Start ()
    {
        
        TagToDestroy = "Player";
    }
	

	void FixedUpdate () {

        if (GuiManager.Instance.Paused) return;
        if (!CameraScript.Instance.WithinScreen(transform.position)) return;


        // Step size scales with the range; for example, Min 0, Max 90, RotationTime 1 and a 0.02 s
        // step give 1.8 degrees. The direction flips once the X angle leaves the range.
        float AmtToRotate = (RotationMax - RotationMin) * RotationTime * Time.fixedDeltaTime;

        if(AmtToRotate != 0)
        {
            transform.Rotate(AmtToRotate * RotationDirection,0,0);


            Quaternion Euler = transform.rotation;

            Vector3 EulerAngles = Euler.eulerAngles;
            if (EulerAngles.x < RotationMin || transform.rotation.eulerAngles.x > RotationMax)
            {
                RotationDirection *= -1;
            }
        }

        // Inside FixedUpdate, Time.deltaTime equals the fixed step. With the defaults, the first
        // shot fires at once and starts a 6 s wind-down. The 5 s bullet cooldown only drains after
        // that, so shots come roughly every 11 s.
        if (BurstWindDown > 0)
        {
            BurstWindDown -= Time.deltaTime;
            return;
        }
        BurstCooldown -= Time.deltaTime;

        if (GunCooldown > 0)
        {
            GunCooldown -= Time.deltaTime;
            return;
        }
        Instantiate(Bullet, transform.position, transform.rotation);
        GunCooldown = TimeBetweenBullets;

        if (BurstCooldown <= 0)
        {
            BurstWindDown = TimeBetweenBursts;
            BurstCooldown = TimeFiringBurst;
        }
	}

    void FireSingle()
    {
        GunCooldown -= Time.deltaTime;

        transform.Rotate(new Vector3(2, 0, 0));

        if (GunCooldown > 0) return;

        Instantiate(Bullet, transform.position, transform.rotation);
        GunCooldown = TimeBetweenBullets;
    }

}
