/*
 * Mine that trades hits with whatever it bumps, calling TakeHit on both sides.
 */
using UnityEngine;

public class EnemyMine : EnemyShip, iOrbit
{
    public float Damage;
    public bool Collision;

    public EnemyMine()
        : base()
    {
    }
   
	/// <summary>
	/// With Collision set, anything not tagged Player is ignored, and a Player carrying HeroShip
	/// takes the hit; a Player without HeroShip falls through. Otherwise the enemy ship, bullet,
	/// homing bullet and boss checks run in order and stop at the first match. Bullet and
	/// BulletHoming are assigned to iOrbit, so both implement it.
	/// </summary>
	private void OnCollisionEnter(Collision col)
	{
        if(Collision)
        {
            if (!col.gameObject.tag.Equals("Player"))
            {
                return;
            }
            else
            if (col.gameObject.GetComponent<HeroShip>() != null)
            {
                col.gameObject.GetComponent<HeroShip>().TakeHit();
                TakeHit(); // Also take damage if you collide with the hero
                return;
            }
        }

        iOrbit eScript =col.gameObject.GetComponent<EnemyShip>();
        if (eScript == null) eScript = col.gameObject.GetComponent<Bullet>();
        if (eScript == null) eScript = col.gameObject.GetComponent<BulletHoming>();

        if (eScript != null)
        {
            eScript.TakeHit();
            TakeHit();
            return;
        }

        if (col.gameObject.GetComponent<Boss>() != null)
        {
            col.gameObject.GetComponent<Boss>().TakeHit();
            TakeHit();
            return;
        }

	}
	

}
