/*
 * Multi-hit enemy: each hit takes one point of Hp, death comes at exactly zero, and every hit
 * starts a two-second flash timer that is counted down in fixed steps.
 */
using UnityEngine;

public class EnemyHeavy : EnemyShip, iOrbit
{
    public bool EFlash;

    protected float FlashLife;
    protected float FlashInterval;
    public Texture2D bmpWhiteFlash;
    public Texture2D bmpOriginal;
    public GameObject Model;

    public EnemyHeavy()
        : base()
    {
    }
    protected override void RunStart()
    {
        base.RunStart();
    }
    public override void TakeHit()
    {
        if (Hp < 0) return;
        Hp--;
        if (Hp == 0)Dead();
        if (Hp > MaxHp) Hp = MaxHp;

        FlashLife = 2.0f;
    }

    protected override void RunUpdate()
    {
        base.RunUpdate();

        if (FlashLife <= 0) return;

        FlashLife -= Time.fixedDeltaTime;
        FlashInterval -= Time.fixedDeltaTime;

        // The interval restarts at 0.3 s whenever it runs out, giving a repeating pulse during the
        // flash.
        if (FlashInterval <= 0) FlashInterval = 0.3f;

        if (FlashLife <= 0)
        {
        }
    }
}
