/*
 * Works as a blade that follows the mouse while the left button is held. A press starts a cut: it
 * spawns a trail line as a child and enables the collider. Each frame the body moves to the
 * cursor, and the collider stays enabled only while cursor speed exceeds minspeedcut. Release
 * detaches the line and destroys it after 5 s.
 */
using UnityEngine;

public class Mouse : MonoBehaviour
{
    private Rigidbody2D rig;
    private CircleCollider2D collider2D;
    public bool iscut = false;
    private Vector2 lastPos;

    private Camera cam;
    public float minspeedcut;

    public GameObject linePrefab;
    private GameObject currentline;

    void Start()
    {
        cam = Camera.main;
        rig = GetComponent<Rigidbody2D>();
        collider2D = GetComponent<CircleCollider2D>();
    }

    void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            StartCut();
        }
        else if(Input.GetMouseButtonUp(0))
        {
            EndCut();
        }

        if(iscut)
        {
            UpdateCut();
        }
    }

    void UpdateCut()
    {
        Vector2 m = cam.ScreenToWorldPoint(Input.mousePosition);

        rig.position = m;

        // Speed in world units per second; for example, 0.5 units in a 0.02 s frame gives 25.
        float speed = (m - lastPos).magnitude / Time.deltaTime;
        lastPos = m;

        if (speed > minspeedcut)
        {
            collider2D.enabled = true;
        }
        else
        {
            collider2D.enabled = false;
        }
    }

    void StartCut()
    {
        iscut = true;
        currentline = Instantiate(linePrefab, transform);
        collider2D.enabled = true;
        // Seeding lastPos on press keeps the first speed from being measured against an old cursor
        // position.
        lastPos = cam.ScreenToWorldPoint(Input.mousePosition);
    }

    void EndCut()
    {
        iscut = false;
        // Detaching leaves the trail where it was drawn instead of following the blade.
        currentline.transform.SetParent(null);
        Destroy(currentline, 5f);
        collider2D.enabled = false;
    }

}
