/*
 * Lets a sprite be dragged with the mouse and dropped onto its matching target. It loads its
 * sprite from the resource finder and records its starting local position, then follows the cursor
 * while held. On release it either snaps to correctForm, hides itself and adds a point to the
 * Controller object's CheckWinMaterials, or returns to where it started.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveSystemMaterials : MonoBehaviour
{

    private bool moving;
    public GameObject correctForm;
    private bool finish;
    private float startPosX;
    private float startPosY;
    private Vector3 resetposition;
    public string namesresources;
    void Start()
    {
        StartCoroutine(WaitForImages());
        resetposition = transform.localPosition;

    }
     private IEnumerator WaitForImages() {
        while(!GamesResourcesFinder.instance.gameReady) {
            yield return new WaitForEndOfFrame();
        }

        GetComponent<SpriteRenderer>().sprite = GamesResourcesFinder.instance.AskForImage(namesresources);
        // A freshly added BoxCollider2D sizes itself to the newly assigned sprite, so mouse hits
        // match the loaded image.
        Destroy(GetComponent<BoxCollider2D>());
        gameObject.AddComponent<BoxCollider2D>();
    }


    void Update()
    {
        if (!finish)
            if (moving)
            {
                Vector3 mousePosition = Input.mousePosition;
                mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
                gameObject.transform.localPosition = new Vector3(mousePosition.x - startPosX, mousePosition.y - startPosY, gameObject.transform.localPosition.z);

            }

    }

    void OnMouseDown()
    {
        Debug.Log("Apertou");
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 mousePosition = Input.mousePosition;
            mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
            // The offset between cursor and object keeps the grab point under the cursor instead
            // of jumping the object's position to it.
            startPosX = mousePosition.x - this.transform.localPosition.x;
            startPosY = mousePosition.y - this.transform.localPosition.y;
            moving = true;


        }

    }

    void OnMouseUp()
    {
        moving = false;
        // Both axes must be within 3 units and the target active: at (10.5, 4) with the target at
        // (12, 2), differences of 1.5 and 2 snap it.
        if (Mathf.Abs(this.transform.localPosition.x - correctForm.transform.localPosition.x) <= 3 && Mathf.Abs(this.transform.localPosition.y - correctForm.transform.localPosition.y) <= 3 && correctForm.active == true)
        {
            this.transform.position = new Vector3(correctForm.transform.position.x, correctForm.transform.position.y , correctForm.transform.position.z);
            gameObject.SetActive(false);
            finish = true;
            GameObject.Find("Controller").GetComponent<CheckWinMaterials>().AddPoints();
        }
        else
        {
            transform.localPosition = new Vector3(resetposition.x, resetposition.y, resetposition.z);
        }

    }


}
