/*
 * Represents one sentence fragment that is placed in one of two ways, chosen by gameMode. In mode
 * 1 a click sends it to UntangleDrop.TestAnswer; in mode 0 it is dragged onto the drop target.
 * Only the child Text moves or changes. After a correct placement it is emptied and stops taking
 * raycasts.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UntangleDrag : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler, IPointerClickHandler
{
    public Text thisTxt;
    public Transform canvasParent;
    public UntangleQuestion.UntangleAnswer thisAnswer;
    public bool isAnswered = false;
    private int gameMode = 0;
    public void Awake()
    {
        // Parent used while dragging, taken from the object named GameCanvas.
        canvasParent = GameObject.Find("GameCanvas").transform;
    }
    public void SetupAnswer(UntangleQuestion.UntangleAnswer a, int gM = 0)
    {
        thisAnswer = a;
        gameMode = gM;
        thisTxt.text = thisAnswer.answer;
        // Turned back on at each setup, since a correct answer turns it off.
        thisTxt.raycastTarget = true;
    }

    public void OnPointerClick(PointerEventData data)
    {
        if(gameMode == 1)
        {
            // TestAnswer returns true only when this fragment's order is the one the drop target
            // expects next.
            if(UntangleDrop.instance.TestAnswer(this))
            {
                thisTxt.text = "";
                thisTxt.raycastTarget = false;
            }
        }
    }

    public void OnBeginDrag(PointerEventData data)
    {
        if(gameMode == 0)
        {
            if (!isAnswered)
            {
                thisTxt.raycastTarget = false;
                thisTxt.transform.parent = canvasParent;
            }
        }
    }
    public void OnDrag(PointerEventData data)
    {
        if(gameMode == 0)
        {
            if (!isAnswered)
                thisTxt.transform.position = Vector3.Lerp(thisTxt.transform.position, data.position, 0.15f);
        }
    }
    public void OnEndDrag(PointerEventData data)
    {
        if(gameMode == 0)
        {
            if (isAnswered)
                thisTxt.text = "";
            else 
                thisTxt.raycastTarget = true;
            thisTxt.transform.parent = transform;
        }
    }
}
