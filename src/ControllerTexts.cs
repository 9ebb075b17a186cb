using UnityEngine;
using UnityEngine.UI;

public class ControllerTexts : MonoBehaviour
{
    //Clicked start at 0 and goes to 1 if "e" is clicked and up
    static int clicked = 0;
    //ClickedD start at 1 and goes to 1 if "e" is NOT clicked and NOT up
    static int clickedD = 1;
    public Text number;
    public Text numbertxt;
    public string texto;
    //Bool that check if ButtonE and ButtonUp are true or false
    public bool e;
    public bool up;

    // Start is called before the first frame update
    void Start()
    {
        //Get the references of the texts
        number = GameObject.Find("Number").GetComponent<Text>();
        numbertxt = GameObject.Find("Extense").GetComponent<Text>();
    }

    //When the EButton is clicked
    public void ClickE()
    {
        //Check if E button is clicked and the movement is up
        if (e && up)
        {
            //Clicked will go up
            clicked++;
        }
        //Check if E button is clicked and the movement is NOT up
        else if (e && !up)
        {
            //Clicked will go down
            clicked--;
        }
        //Check if E button is NOT clicked and the movement is up
        if (!e && up)
        {
            //C will go up
            clickedD++;
        }
        //Check if E button is NOT clicked and the movement is NOT up
        else if (!e && !up)
        {
            //ClickedD will go down
            clickedD--;
        }
    }

    // Update is called once per frame
    void Update()
    {
        //CheckedNumber keeps her value betwwen -3 and 3
        CheckedNumber();
        //Check which clicked value will be to show one of the numbers
        if (clicked == -3)
        {
            texto = "100";
            //In each texto, the number text will change to have the "game"
            number.text = texto;
        }
        if (clicked == -2)
        {
            texto = "60";
            number.text = texto;
        }
        if (clicked == -1)
        {
            texto = "25";
            number.text = texto;
        }
        if (clicked == 0)
        {
            texto = "13";
            number.text = texto;
        }
        if (clicked == 1)
        {
            texto = "7";
            number.text = texto;
        }
        if (clicked == 2)
        {
            texto = "9";
            number.text = texto;
        }
        if (clicked == 3)
        {
            texto = "4";
            number.text = texto;
        }
        //Check which clickedD value will be to show one of the numbers
        if (clickedD == -3)
        {
            texto = "One hundred";
            //In each texto, the extense text will change to have the "game"
            numbertxt.text = texto;
        }
        if (clickedD == -2)
        {
            texto = "Sixty";
            numbertxt.text = texto;
        }
        if (clickedD == -1)
        {
            texto = "Twenty-Five";
            numbertxt.text = texto;
        }
        if (clickedD == 0)
        {
            texto = "Thirteen";
            numbertxt.text = texto;
        }
        if (clickedD == 1)
        {
            texto = "Seven";
            numbertxt.text = texto;
        }
        if (clickedD == 2)
        {
            texto = "Nine";
            numbertxt.text = texto;
        }
        if (clickedD == 3)
        {
            texto = "Four";
            numbertxt.text = texto;
        }
        //Show the numbers in the console
        Debug.Log(clicked);
        Debug.Log(clickedD);
    }

    void CheckedNumber()
    {
        //Check if the number is higher than 3
        if (clicked > 3)
        {
            //If is, will be -3
            clicked = -3;
        }
        //Check if the number is lower than -3
        else if (clicked < -3)
        {
            //If is, will be 3
            clicked = 3;
        }
        //The same works for the D button
        if (clickedD > 3)
        {
            clickedD = -3;
        }
        else if (clickedD < -3)
        {
            clickedD = 3;
        }
    }
}
