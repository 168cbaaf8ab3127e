/*
 * Something the hero can catch, spin around itself, and throw in a direction.
 */
using UnityEngine;

public interface iOrbit
{
    void TakeHit();
    void RotateAround(Vector3 point, Vector3 axis, float Angle);

    void AddToOrbit(HeroShip myShip);
    void ReleaseFromOrbit(HeroShip myShip,Vector3 vDir);

     GameObject GetGameObject();

}
