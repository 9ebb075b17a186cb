/*
 * Defines a draggable answer chip. Setup shows the answer string in the child Text, and a drag
 * moves only that Text. The Text sits under defaultParent while dragged and returns under this
 * object when the drag ends. Once a drop target sets isAnswered, the chip no longer moves or takes
 * raycasts again.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[System.Serializable]

public class M2A1G3_AnswerClass
{
    public string answerStr;
}
public class M2A1G3_Dragger : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    public M2A1G3_AnswerClass thisAnswer;
    public Text thisTxt;
    public bool isAnswered;
    public Transform defaultParent;

    private void Awake()
    {
        isAnswered = false;
        thisTxt = GetComponentInChildren<Text>();
    }

    public void Setup(M2A1G3_AnswerClass thisA)
    {
        thisAnswer = thisA;
        thisTxt.text = thisAnswer.answerStr;
    }

    public void OnDrag(PointerEventData data)
    {
        // velocity starts at zero on every call, so no smoothing state carries from one drag event
        // to the next.
        Vector2 velocity = Vector2.zero;
        if (!isAnswered)
            thisTxt.transform.position = Vector2.SmoothDamp(this.thisTxt.transform.position, data.position, ref velocity, 0.015f);
    }

    public void OnBeginDrag(PointerEventData data)
    {
        if (!isAnswered)
        {
            // With raycastTarget off, the pointer ray passes through the dragged text to the drop
            // target beneath it, so OnDrop fires there.
            this.thisTxt.raycastTarget = false;
            thisTxt.transform.parent = defaultParent;
        }
    }

    public void OnEndDrag(PointerEventData data)
    {
        thisTxt.transform.parent = transform;
        if (!isAnswered)
            this.thisTxt.raycastTarget = true;
    }
}
