using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveSystemGameAudio : MonoBehaviour
{
    public GameObject correctForm;
    private bool moving;
    private bool finish;
    private float startPosX;
    private float startPosY;
    private Vector3 resetposition;

    // Start is called before the first frame update
    void Start()
    {
        resetposition = gameObject.transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        //if the object is not yet in the right position
        if (finish == false)
        {
            if (moving == true)
            {
                //Actual mouse position
                Vector3 posi = Input.mousePosition;
                posi = Camera.main.ScreenToWorldPoint(posi);
                //Transform the position of the object
                gameObject.transform.localPosition = new Vector3(posi.x - startPosX, posi.y - startPosY, gameObject.transform.localPosition.z);
            }
        }
    }
    //When an object is clicked
    private void OnMouseDown()
    {
        Debug.Log("Apertou");
        if (Input.GetMouseButtonDown(0))
        {
            //Mouse position on screen
            Vector3 posi = Input.mousePosition;
            //Mouse position on world
            posi = Camera.main.ScreenToWorldPoint(posi);
            //The object where started - The object position
            startPosX = posi.x - transform.localPosition.x;
            startPosY = posi.y - transform.localPosition.y;
            //The movement is true, but is not colling the script right now
            moving = true;
        }
    }
    private void OnMouseUp()
    {
        //An object already in the right position is not scored again
        if (finish == true)
        {
            return;
        }
        //When the mouse is up will give false for the movement
        moving = false;
        //If the distance betwen the correct form and te game object is less the 3
        if (Mathf.Abs(transform.localPosition.x - correctForm.transform.localPosition.x) <= 3 && Mathf.Abs(transform.localPosition.y - correctForm.transform.localPosition.y) <= 3 && correctForm.active == true)
        {
            //It will stay in the correct position, don't go away
            transform.position = new Vector3(correctForm.transform.position.x, correctForm.transform.position.y, correctForm.transform.position.z);
            //Stay true, so the object can't be moved
            finish = true;
            //Call the points script to give a point, representing a right object
            GameObject.Find("Check").GetComponent<CheckGameAudio>().AddPoints();
            //And call the NextCountry function to got 2 seconds before it goes to the correct form
            StartCoroutine(NextCountry(2));
        }
        //If the distance is higher than 3, don't give the point and go back to original position
        else
        {
            transform.localPosition = new Vector3(resetposition.x, resetposition.y, resetposition.z);
        }
    }
    //Function that will wait for 2 seconds before set the new object in the correct place
    IEnumerator NextCountry(float waitTime)
    {
        //When started will wait 2 seconds
        yield return new WaitForSeconds(waitTime);
        //And then the correctform and the game object will stay false
        correctForm.SetActive(false);
        gameObject.SetActive(false);
    }
}
