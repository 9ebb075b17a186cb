/*
 * Every frame, sways the object along its own horizontal axis and grows and shrinks it around its
 * starting size. Both effects follow the same sine of elapsed time.
 */
using UnityEngine;

public class A20WTPlaneController : MonoBehaviour
{
    public static A20WTPlaneController instance;

    public Camera cToUse;

    private bool isMoving;

    private Vector2 startingSize;

    public void Awake()
    {
        startingSize = transform.localScale;
    }

    public void Update()
    {
        MoveToPointSin();
        SineWaveSize();
    }

    public void MoveToPointSin()
    {
        Vector2 currentPos = transform.position;
        float sin = Mathf.Sin(Time.time);

        // Moves against transform.right while the sine is positive and along it while negative, at
        // up to one unit per second. The sine repeats every 2π seconds, so the object drifts back
        // and forth.
        transform.position = currentPos + (Vector2)transform.right * -1f * sin * Time.deltaTime;
    }

    public void SineWaveSize()
    {
        float sin = Mathf.Sin(Time.time);

        // Offsets the scale from the starting size rather than accumulating. For example, a start
        // of (1,1) gives (2,2) at sin 1 and (0,0) at sin -1.
        transform.localScale = startingSize + new Vector2(sin, sin);
    }
}
