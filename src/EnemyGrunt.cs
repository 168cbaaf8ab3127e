/*
 * Basic enemy ship with all behaviour taken unchanged from EnemyShip.
 */
using UnityEngine;

public class EnemyGrunt : EnemyShip
{
    public EnemyGrunt()
        : base()
    {
    }
}
