/*
 * Something that takes damage given as a float amount.
 */
using UnityEngine;

public interface iShip
{
    void TakeHit(float Damage);
}
