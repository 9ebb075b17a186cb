/*
 * Marks the player's current position in the step list: Start tints its logo and both texts with
 * the contrast colour, and StartClass forwards to StepsShow_Control to begin the class.
 */
using UnityEngine;
using UnityEngine.UI;

public class Step_Player : MonoBehaviour
{
    private void Start()
    {
        //Set the right color
        Image logo = transform.Find("Logo").GetComponent<Image>();
        logo.color = StepsShow_Control.colorContrast;

        Text text1 = transform.Find("YouHere").GetComponent<Text>();
        text1.color = StepsShow_Control.colorContrast;

        Text text2 = transform.Find("Click").GetComponent<Text>();
        text2.color = StepsShow_Control.colorContrast;
    }
    public void StartClass()
    {
        StepsShow_Control.instance.StartClass();
    }
}
