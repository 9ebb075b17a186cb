/*
 * Sets up a chat bubble: its text, extra height for long text, and which side arrow shows. It also
 * keeps a clip that plays through the audio system singleton when the bubble is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class A10DSpeakBehaviour : MonoBehaviour, IPointerClickHandler
{
    public Text chatText;
    public GameObject leftArrow, rightArrow;

    public AudioClip thisClip;

    public void Setup(string txt, bool isLeft, AudioClip receivedAC, bool isLoc)
    {
        if(txt.Length > 46)
        {
            // Integer division happens before the float conversion. A 100-character text gives 100
            // / 46 = 2, so the height becomes 100 + 50 = 150, while 47 to 91 characters add 25.
            float multiple = txt.Length / 46;
            float addExtraHeight = 25 * multiple; 
               
            GetComponent<RectTransform>().sizeDelta = new Vector2(900,100+addExtraHeight);
        }

        chatText.text = txt;

        // isLoc hides both arrows; otherwise only the arrow on the side away from the speaker is
        // hidden.
        if(!isLoc)
        {
            if(isLeft)
            {
                rightArrow.SetActive(false);
            }
            else
            {
                leftArrow.SetActive(false);
            }
        }
        else
        {
            rightArrow.SetActive(false);
            leftArrow.SetActive(false);
        }

        thisClip = receivedAC;
    }

    public void ChangeText(string txt)
    {
        chatText.text = txt;
    }

    public void OnPointerClick(PointerEventData data)
    {
        A10D1AudioSystem.instance.PlayThisClip(thisClip);
    }
}
