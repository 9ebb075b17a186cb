/*
 * Lets the player drag one shape with the mouse and drop it on its outline. OnMouseDown stores the
 * pointer offset, Update follows the pointer while moving is set, and OnMouseUp either snaps and
 * scores the piece (once) or sends it back. After a snap, a coroutine hides both objects and activates
 * nextCountry, so the pieces appear one after another.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveSystemW : MonoBehaviour
{
    public GameObject correctForm;
    public GameObject nextCountry;

    bool moving;
    bool finish;
    float startPosX;
    float startPosY;

    Vector3 resetposition;




    // Start is called before the first frame update
    void Start()
    {
        resetposition =  gameObject.transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        if (!finish)
        {
            if (moving)
            {
                Vector3 mousePos = Input.mousePosition;
                mousePos = Camera.main.ScreenToWorldPoint(mousePos);

                gameObject.transform.localPosition = new Vector3(mousePos.x - startPosX, mousePos.y - startPosY, gameObject.transform.localPosition.z);
            }
        }
    }

    void OnMouseDown()
    {
        Debug.Log("Apertou");
        if (Input.GetMouseButtonDown(0)) 
        {
            Vector3 mousePos = Input.mousePosition;
            mousePos = Camera.main.ScreenToWorldPoint(mousePos);

            // Offset from pointer to piece, subtracted again in Update so the piece doesn't jump
            // under the cursor.
            startPosX = mousePos.x - transform.localPosition.x;
            startPosY = mousePos.y - transform.localPosition.y;

            moving = true;

        }

    }

    void OnMouseUp()
    {
        // a snapped piece clicked again while it waits is not scored again
        if (finish)
        {
            return;
        }
        moving = false;


        // Tolerance is 3 units per axis in local space: a piece at (10, 5) against an outline at
        // (12, 3) snaps, while one at (14, 3) returns.
        if (Mathf.Abs(transform.localPosition.x - correctForm.transform.localPosition.x) <= 3 
            && Mathf.Abs(transform.localPosition.y - correctForm.transform.localPosition.y) <= 3 
            && correctForm.active)
        {

            transform.position = new Vector3(correctForm.transform.position.x, correctForm.transform.position.y, correctForm.transform.position.z);
            // finish stops Update from moving the piece again; the point goes to the CheckWInWorld
            // on the object named Check.
            finish = true;

            GameObject.Find("Check").GetComponent<CheckWInWorld>().AddPoints();
            StartCoroutine(NextCountry(2f));
        }
        else
        {
            transform.localPosition = new Vector3(resetposition.x, resetposition.y, resetposition.z);
        }


    }


    IEnumerator NextCountry(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        correctForm.SetActive(false);

        gameObject.SetActive(false);

        nextCountry.SetActive(true);

    }
}
