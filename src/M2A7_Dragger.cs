/*
 * Defines a draggable answer label for the picture-matching game. SetupThis shows the answer text,
 * and a drag moves only the child Text, which sits under the GameCanvas object while it moves.
 * When the drag ends, the text returns under this object. It is cleared if a drop target marked it
 * answered, and otherwise takes raycasts again.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[System.Serializable]
public class M2A7_AnswerClass
{
    public string answer;
    public int index;
}
public class M2A7_Dragger : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
{
    public M2A7_AnswerClass thisAnswer;
    private Text thisText;

    public bool isAnswered = false;
    /// <summary>
    /// SmoothDamp velocity kept across OnDrag calls so the motion stays continuous through a drag.
    /// </summary>
    private Vector3 reference = Vector3.zero;

    public void Awake()
    {
        thisText = GetComponentInChildren<Text>();
    }

    public void SetupThis(M2A7_AnswerClass receivedA)
    {
        thisAnswer = receivedA;
        thisText.text = thisAnswer.answer;
    }

    public void OnBeginDrag(PointerEventData data)
    {
        // Lets pointer raycasts reach the drop target beneath the dragged text.
        thisText.raycastTarget = false;
        thisText.transform.parent = GameObject.Find("GameCanvas").transform;
    }
    public void OnDrag(PointerEventData data)
    {
        thisText.transform.position = Vector3.SmoothDamp(thisText.transform.position, data.position, ref reference, 0.02f);
    }
    public void OnEndDrag(PointerEventData data)
    {
        thisText.transform.parent = transform;
        if (isAnswered)
            thisText.text = "";
        else
            thisText.raycastTarget = true;
    }
}
