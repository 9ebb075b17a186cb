/*
 * Lets a clothing piece be dragged with the mouse and dropped onto its correctForm. If it lands
 * close enough, it snaps into place, locks and scores a point in CckW. Otherwise it springs back
 * to where it started and the wrong sound plays.
 */
using UnityEngine;


public class CtrlMSRoupas : MonoBehaviour
{
    public GameObject correctForm;
    private bool moving;
    private bool finish;
    private float startPosX;
    private float startPosY;

    private Vector3 resetposition;

    public CckW cck;
    // Start is called before the first frame update
    void Start()
    {
        resetposition = this.transform.localPosition;
        cck = GameObject.Find("Game").GetComponent<CckW>();
    }

    // Update is called once per frame
    void Update()
    {
        if (finish == false)
        {
            if (moving)
            {
                Vector3 calc = Input.mousePosition;
                calc = Camera.main.ScreenToWorldPoint(calc);
                transform.localPosition = new Vector3(calc.x - startPosX, calc.y - startPosY, gameObject.transform.localPosition.z);
            }
        }
    }

    private void OnMouseDown()
    {
        Debug.Log("Apertou");
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 calc = Input.mousePosition;
            calc = Camera.main.ScreenToWorldPoint(calc);
            // The offset between the cursor and the piece is kept so the piece doesn't jump to the
            // cursor while Update moves it.
            startPosX = calc.x - this.transform.localPosition.x;
            startPosY = calc.y - this.transform.localPosition.y;
            moving = true;
        }
    }

    private void OnMouseUp()
    {
        moving = false;
        // Landing within 3 units on both axes of an active target counts as a hit: a piece at
        // (10.5, 2) against a target at (8, 4) has gaps of 2.5 and 2, so it snaps.
        if (Mathf.Abs(this.transform.localPosition.x - correctForm.transform.localPosition.x) <= 3f && Mathf.Abs(this.transform.localPosition.y - correctForm.transform.localPosition.y) <= 3f && correctForm.active)
        {
            this.transform.position = new Vector3(correctForm.transform.position.x, correctForm.transform.position.y, correctForm.transform.position.z);
            // Removing the collider stops further mouse events, so a placed piece can't be picked
            // up again.
            Destroy(GetComponent<PolygonCollider2D>());
            cck.CorrectSound();
            finish = true;
            GameObject.Find("Game").GetComponent<CckW>().AddPoints();
        }
        else
        {
            this.transform.localPosition = new Vector3(resetposition.x, resetposition.y, resetposition.z);
            cck.WrongSound();
        }
    }
}
