/*
 * Each frame eases the camera toward the followed transform plus an offset of 2 on x and -10 on z,
 * settling in about 0.15 seconds.
 */
using UnityEngine;

public class A14LCameraFollow : MonoBehaviour
{

    public Transform toFollow;
    Vector3 speed;

    private void Awake()
    {
        speed = Vector3.zero;
    }

    private void Update()
    {
        Vector3 offSet = new Vector3(2, 0, -10);
        transform.position = Vector3.SmoothDamp(transform.position, toFollow.position + offSet, ref speed, 0.15f);

    }
}
