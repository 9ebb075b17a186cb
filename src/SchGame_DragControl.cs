using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SchGame_DragControl : MonoBehaviour
{
    public Vector3 startingPos;
    bool goingBack, drag = false;
    public bool havebeenSet = false;

    public string className;

    private Transform originalParent;

    // Start is called before the first frame update
    void Start()
    {
        startingPos = transform.position;

        originalParent = transform.parent;
    }
    
    public void StartDragging() //Call when starts dragging
    {
        if(havebeenSet)
        {
            return;
        }

        //reset and configurate the raycast
        GetComponentInChildren<Text>().raycastTarget = false;
        GetComponent<Image>().raycastTarget = false;

        transform.SetParent(transform.parent.parent);

        drag = true;

        StartCoroutine(GetBigger());
    }


    public void FollowMouse() //Make the object follow the mouse
    {
        if (goingBack || havebeenSet)
        {
            return;
        }

        transform.position = Input.mousePosition;
    }


    public void EndDragging() //Star the method to return when end of dragging the mouse
    {
        StartCoroutine(GoBackCor());

        drag = false;
    }



    IEnumerator GetBigger() //Change the size of the object while dragging
    {
        //Get bigger until reaches the max size
        while (transform.localScale.x < 1.2f && drag)
        {
            transform.localScale += new Vector3(0.7f, 0.7f, 0) * Time.deltaTime;

            yield return new WaitForEndOfFrame();
        }

        //Keep the size fixed
        transform.localScale = new Vector3(1.2f, 1.2f, 1);

        while (drag)
        {
            yield return new WaitForEndOfFrame();
        }

        //Turn to the normal size when stops dragging
        while (transform.localScale.x > 1f)
        {
            transform.localScale -= new Vector3(0.8f, 0.8f, 0) * Time.deltaTime;

            yield return new WaitForEndOfFrame();
        }

        transform.localScale = new Vector3(1f, 1f, 1);
    }


    IEnumerator GoBackCor() //Coroutine to return the object to its original place
    {
        yield return new WaitForEndOfFrame();

        //Reset parent and the raycast
        if (!havebeenSet)
        {
            GetComponentInChildren<Text>().raycastTarget = true;
            GetComponent<Image>().raycastTarget = true;

            transform.SetParent(originalParent);
        }

        //Make the object to go back slowly
        goingBack = true;
        while (Vector2.Distance(transform.position, startingPos) > 10f)
        {
            transform.position = Vector3.Lerp(transform.position, startingPos, 10 * Time.deltaTime);
            yield return new WaitForEndOfFrame();
        }

        transform.position = startingPos;

        goingBack = false;
    }
}
