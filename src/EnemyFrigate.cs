/*
 * Heavy enemy whose death sets the camera moving forward before normal death handling runs.
 */
using UnityEngine;

public class EnemyFrigate : EnemyHeavy, iOrbit
{
    public EnemyFrigate()
        : base()
    {
    }

    protected override void Dead()
    {
        CameraScript.Instance.bMoveForward = true;
        CameraScript.Instance.MoveForward();
        base.Dead();
    }
}
