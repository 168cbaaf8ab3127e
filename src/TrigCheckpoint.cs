/*
 * Records the player's respawn point when the ship enters this trigger. It can also hand a camera
 * stop state to both the camera and the ship.
 */
using UnityEngine;

public class TrigCheckpoint : MonoBehaviour
{
    public int StopState = -1;

	void OnTriggerEnter(Collider other)
    {
        if (!(other.gameObject.tag.Equals("Player")))
            return;
        // Both the Player tag and the exact HeroShip instance are required.
        if (!(other.gameObject.Equals(HeroShip.Instance.gameObject)))
            return;

        HeroShip.Instance.CheckPoint = this.transform.position;
        if (StopState != -1)
        {
            CameraScript.Instance.StopState = StopState;
            HeroShip.Instance.LastCheckpointStopState = StopState;

        }
        // Disabling the collider makes each checkpoint fire only once.
        collider.enabled = false;


    }

}
