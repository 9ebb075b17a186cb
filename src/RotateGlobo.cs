/*
 * Rotates the globe by mouse drag while canMove is set. A press starts a coroutine that parents
 * the Sphere under this pivot and turns the pivot with the pointer; release returns the Sphere to
 * Game and zeroes the pivot. timePoint is the hold time that Controller_Game_Globe reads.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class RotateGlobo : MonoBehaviour
{
    public bool mouseOn = false;

    public static RotateGlobo instance;

    public static float timePoint = 0f;
    private void Awake()
    {
        instance = this;
    }

    private void Update()
    {
        if (!Controller_Game_Globe.canMove)
            return;

        if (Input.GetMouseButtonDown(0))
        {
            mouseOn = true;
            StartCoroutine(RotateGloboCor());
        }

        if (Input.GetMouseButton(0))
        {
            timePoint += Time.deltaTime;
        }

        if (Input.GetMouseButtonUp(0))
        {
            mouseOn = false;
            timePoint = 0;
        }
    }

    IEnumerator RotateGloboCor()
    {
        Transform globo = GameObject.Find("Sphere").transform;

        // Setting parent keeps the world pose, so the Sphere keeps its rotation when the pivot is
        // zeroed at the end.
        globo.parent = this.transform;

        Vector2 mouseposStart = Input.mousePosition;
        Vector3 rotation = transform.rotation.eulerAngles;

        int ymultiplier = 1;

        // After any completed drag the pivot rotation is zero, so -1 is used then.
        if (transform.rotation.eulerAngles.z < 100)
        {
            ymultiplier = -1;
        }

        while (mouseOn)
        {
            if (!Controller_Game_Globe.canMove)
            {
                mouseOn = false;
                break;
            }
            Vector2 mouseposNow = Input.mousePosition;

            Vector2 dif = mouseposStart - mouseposNow;
            // Dividing by 6 turns 60 pixels of leftward drag into +10 degrees about y.
            dif /= 6;

            transform.rotation = Quaternion.Euler(rotation + new Vector3(dif.y * ymultiplier, dif.x, 0));

            yield return new WaitForEndOfFrame();
        }

        globo.parent = GameObject.Find("Game").transform;
        transform.rotation = Quaternion.Euler(Vector3.zero);


    }
    
}
