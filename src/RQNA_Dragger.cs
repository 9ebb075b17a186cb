/*
 * Drag source for the matching activity. It holds one RQNA_AnswerClass and the index of the
 * question it belongs to. While it is dragged, its Text is moved under GameCanvas and eased toward
 * the pointer with raycasts off, so the drop target underneath receives the drop.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
[System.Serializable]
public class RQNA_AnswerClass
{
    public string answerStr;
}


public class RQNA_Dragger : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public RQNA_AnswerClass thisAnswer ;
    private Text thisTxt;
    public bool isAnswered ;
    public Transform defaultParent;
    public int index;
    private Animator anim;

    private void Awake()
    {
        isAnswered = false;
        thisTxt = GetComponentInChildren<Text>();
        anim = GetComponent<Animator>();
        defaultParent = GameObject.Find("GameCanvas").transform;
    }

    public void Setup(RQNA_AnswerClass thisA, int ind)
    {
        thisAnswer = thisA;
        thisTxt.text = thisAnswer.answerStr;
        index = ind;
    }

    public void OnDrag(PointerEventData data)
    {
        // velocity is recreated on each call, so SmoothDamp carries no speed from one drag event
        // to the next.
        Vector2 velocity = Vector2.zero;
        if (!isAnswered)
            thisTxt.transform.position = Vector2.SmoothDamp(thisTxt.transform.position, data.position, ref velocity, 0.015f);
    }

    public void OnBeginDrag(PointerEventData data)
    {
        anim.SetBool("Dragging", true);
        if (!isAnswered)
        {
            thisTxt.raycastTarget = false;
            thisTxt.transform.parent = defaultParent;
        }
    }

    public void OnEndDrag(PointerEventData data)
    {
        // The event system delivers OnDrop before OnEndDrag, so a correct match has already set
        // isAnswered here, and that answer's text is cleared.
        thisTxt.transform.parent = transform;
        if (!isAnswered)
        {
            thisTxt.raycastTarget = true;
            anim.SetBool("Dragging", false);
        }
        else
        {
            thisTxt.text = "";
        }
    }
}
