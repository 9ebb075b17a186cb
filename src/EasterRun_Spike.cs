/*
 * A hazard trigger. When a collider tagged "Player" enters, it kills the player and stops the
 * camera from following.
 */
using UnityEngine;

public class EasterRun_Spike : MonoBehaviour
{
    public void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "Player")
        {
            EasterRun_Player.instance.Die();
            EasterRun_CameraFollow.instance.CanFollow(false);
        }
    }
}
