/*
 * Turret that, while the game is unpaused, spawns its Bullet at the gun's position and rotation
 * once per second.
 */
using UnityEngine;

public class EnemyGun : MonoBehaviour 
{
	
    public GameObject Bullet;
    public GameObject gun;
    public float GunCooldown;
    private float GunFireRate = 1.0f;
    public string TagToDestroy;

	// Use this for initialization
	void Start () 
    {
        GunCooldown = GunFireRate;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (GuiManager.Instance.Paused) return;

        TestGunFire();
	}

    void TestGunFire()
    {
        GunCooldown -= Time.deltaTime;
        if (GunCooldown > 0) return;

        
         Instantiate(Bullet, gun.transform.position, gun.transform.rotation);
         // Resetting to the full rate drops any overshoot below zero.
         GunCooldown = GunFireRate;
        
    }
}
