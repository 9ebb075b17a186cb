using UnityEngine;

public class Numbers : MonoBehaviour
{
    //stopedRow is the text that shows the number with or without extense
    public string stoppedRow;
    //Check if the row is numbers or extension
    public bool rownumber;

    // Update is called once per frame
    void Update()
    {
        //If the rownumber bool is true
        if (rownumber == true)
        {
            //Depending of the "y" position of our scrollbar will show a number
            if (transform.position.y == -4.42f)
            {
                stoppedRow = "4";
                Debug.Log("4");
            }
            else if (transform.position.y == -3.16f)
            {
                stoppedRow = "7";
                Debug.Log("7");
            }
            else if (transform.position.y == -1.7f)
            {
                stoppedRow = "9";
                Debug.Log("9");
            }
            else if (transform.position.y == -0.13f)
            {
                stoppedRow = "13";
                Debug.Log("13");
            }
            else if (transform.position.y == 1.41f)
            {
                stoppedRow = "25";
                Debug.Log("25");
            }
            else if (transform.position.y == 2.8f)
            {
                stoppedRow = "60";
                Debug.Log("60");
            }
            else if (transform.position.y == 4.13f)
            {
                stoppedRow = "100";
                Debug.Log("100");
            }
        }
        //If the rownumber bool is false
        else if (rownumber == false)
        {
            //Depending of the "y" position of our scrollbar will show an extension
            if (transform.position.y == -4.42f)
            {
                stoppedRow = "Four";

            }
            else if (transform.position.y == -3.16f)
            {
                stoppedRow = "Seven";

            }
            else if (transform.position.y == -1.7f)
            {
                stoppedRow = "Nine";

            }
            else if (transform.position.y == -0.13f)
            {
                stoppedRow = "Thirteen";

            }
            else if (transform.position.y == 1.41f)
            {
                stoppedRow = "Twenty-Five";

            }
            else if (transform.position.y == 2.8f)
            {
                stoppedRow = "Sixty";

            }
            else if (transform.position.y == 4.13f)
            {
                stoppedRow = "One hundred";

            }
        }
    }
}
