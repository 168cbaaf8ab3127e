/*
 * Mine that stays put while it is in the hero's satellite list. Once it leaves that list, it flies
 * straight ahead instead of using the base movement.
 */
using UnityEngine;

public class EnemyKamikaze : EnemyMine, iOrbit
{
    private bool isBullet;
    public EnemyKamikaze()
        : base()
    {
    }
    protected override void RunUpdate()
    {
        if (HeroShip.Instance.arSatellite.Contains(this))
        {
            isBullet = true;
            return;
        }
        // isBullet is never cleared, so a released kamikaze never returns to its normal pattern.
        if (isBullet)
        {
            IsReleased();
            return;
        }

        base.RunUpdate();
    }

    private void IsReleased()
    {
        Vector3 MoveAmount = Vector3.forward;
        MoveAmount *= Time.fixedDeltaTime;
        // Moves one local-forward unit per second, a fixed-step share each physics step.
        transform.Translate(MoveAmount);
    }
}
