/*
 * Boss enemy that draws a full-width health bar with a portrait and ends the level when its hit
 * points run out. It reuses the health-bar textures and Hp fields it inherits through EnemyHeavy,
 * and it grunts when touched by a HeroWeapon. When a hit brings Hp to exactly zero, it plays an
 * explosion, switches the screen state to pre-win, clears enemy bullets tagged Bullet or
 * EnergyWeapon, and destroys itself.
 */
using UnityEngine;

public class Boss : EnemyHeavy
{
    
    public AudioClip DragonGrunt;
    public AudioClip Explode;
    public GameObject ExplosionPoint;


    public Texture2D bmpDragonPic;

    /// <summary>
    /// The border rect grows by one pixel on each side, so an 800x40 bar at (5,5) gets an 802x42
    /// border at (4,4). The fill keeps the original origin and is 800 * HpPer wide, for example 400
    /// at half health. Draw order puts the icon on top.
    /// </summary>
    void OnGUI()
    {
        // create a Rect object with our position, width, and height
        RectHealthBar = new Rect(5,5, Screen.width-30, 40);
        Rect RectIcon = new Rect(Screen.width-60, 0, 60, 60);


        // To make interior of the health bar 1 pixel smaller than the border,
        // backup and modify our health bar's size and width
        RectHealthTotal = RectHealthBar;
        RectHealthBar.x -= 1;
        RectHealthBar.y -= 1;

        RectHealthBar.width += 2;
        RectHealthBar.height += 2;

        // adjust width of fill-bar based on percentage

        RectHealthTotal.width = (RectHealthBar.width-2) * HpPer;

        GUI.DrawTexture(RectHealthBar, bmpHealthbarBKG);
        GUI.DrawTexture(RectHealthTotal, bmpHealthbarCurrent);
        GUI.DrawTexture(RectIcon, bmpDragonPic);
    }

    public void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag.Equals("HeroWeapon"))
        {
            audio.PlayOneShot(DragonGrunt);
        }
    }

    public override void TakeHit()
    {
        if (Hp < 0) return;
        Hp--;
        if (Hp == 0)
        {
            audio.PlayOneShot(Explode);
            BossDie();
        }
        if (Hp > MaxHp) Hp = MaxHp;
    }
    public virtual void BossDie()
    {
        GuiManager.Instance.Istate = GuiManager.ScrState.STATE_PRE_PLAYERWIN;
        GuiManager.Instance.scorecount += ScoreValue;
        if (transform.parent != null)
        {
            HeroShip.Instance.arSatellite.Remove(this);
            HeroShip.Instance.arSatellite.TrimExcess();
        }

        GameObject[] enemyShots = GameObject.FindGameObjectsWithTag("Bullet");
        foreach (GameObject shot in enemyShots)
            Destroy(shot);

        GameObject[] enemyShots2 = GameObject.FindGameObjectsWithTag("EnergyWeapon");
        foreach (GameObject shot in enemyShots2)
            Destroy(shot);

        if (GuiManager.Instance.scorecount >= 3000)
        {
            Easteregg.Instance.bDreambot3000 = true;

        }
        
        Instantiate(VFXDie, ExplosionPoint.transform.position, transform.rotation);
        Destroy(gameObject);

    }
   
}
