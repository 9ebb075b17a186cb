/*
 * Makes an answer label draggable and snaps it back unless it has been answered. On begin drag,
 * the text moves under the canvas named "Canvas - LGB" and stops catching raycasts, so the drop
 * target under the pointer gets OnDrop. On end drag, it returns to this object at local zero.
 * LGB_QuestionDropper matches order and sets isAnswered, after which dragging does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class LGB_AnswerDragger : MonoBehaviour, IDragHandler, IEventSystemHandler, IBeginDragHandler, IEndDragHandler
{
    private Text thisText;
    public int order = 0;
    public bool isAnswered = false;

    public Transform ttTransform;

    private Transform canvasTranform;

    /// <summary>
    /// Velocity that SmoothDamp carries from one call to the next.
    /// </summary>
    Vector3 zeroV3 = Vector3.zero;

    private void Awake()
    {
        canvasTranform = GameObject.Find("Canvas - LGB").transform;
        thisText = GetComponentInChildren<Text>();
        ttTransform = thisText.transform;
    }

    public void SetupThis(int o, string s)
    {
        thisText.text = s;
        order = o;
    }

    public void OnDrag(PointerEventData data)
    {
        if (!isAnswered)
        {
            // The 0.05 s smoothing time makes the label trail slightly behind the pointer.
            ttTransform.position = Vector3.SmoothDamp(ttTransform.position, data.position, ref zeroV3, 0.05f);
        }
    }

    public void OnBeginDrag(PointerEventData data)
    {
        if (!isAnswered)
        {
            thisText.raycastTarget = false;
            ttTransform.parent = canvasTranform;
        }
    }

    public void OnEndDrag(PointerEventData data)
    {
        // The event system delivers OnDrop before OnEndDrag, so a successful drop has already set
        // isAnswered and the label stays where the dropper put it.
        if (!isAnswered)
        {
            thisText.raycastTarget = true;
            ttTransform.SetParent(gameObject.transform);
            ttTransform.localPosition = new Vector3(0f, 0f, 0f);
        }
    }
}
