/*
 * Moves the camera to a fixed offset from its target every frame while following is on. If no
 * target is assigned, it falls back to the object tagged "Player". Spikes turn following off and
 * the player's respawn turns it back on.
 */
using UnityEngine;

public class EasterRun_CameraFollow : MonoBehaviour
{
    public Transform toFollow;

    public bool canFollow = true;

    public static EasterRun_CameraFollow instance;

    public void Awake()
    {
        instance = this;

        if(!toFollow)
            toFollow = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
    }

    public void CanFollow(bool c)
    {
        canFollow = c;
    }

    // Update is called once per frame
    public void Update()
    {
        if(canFollow)
            Follow(toFollow);
    }

    public void Follow(Transform target)
    {
        // Keeps the camera to the right of and above the target, with z at -10 so it stays behind
        // the 2D scene.
        Vector3 offsetToUse = new Vector3(5.7f, 6.1f, -10f);

        Vector3 velocity = new Vector3(10f, 0, 0);

        // velocity is recreated on each call and the smoothing time is only 0.001 s, so the camera
        // effectively snaps to the target every frame.
        this.transform.position = Vector3.SmoothDamp(this.transform.position, target.position + offsetToUse, ref velocity, 0.001f);
    }

}
