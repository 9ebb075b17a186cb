/*
 * Lets the player drag an answer's text label onto the question picture. While dragging, the label
 * stops taking raycasts so the drop target underneath receives the drop, and it follows the
 * pointer smoothly. On release it is reparented to this object. If A11G6Droper marked it answered,
 * it reads "Correct!" and keeps raycasts off; otherwise it takes raycasts again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class A11G6Dragger : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler {
    public bool answered = false;

    public Text thisText;
    public A11G6AnswerClass thisAnswer;

    /// <summary>
    /// Velocity that SmoothDamp carries from one OnDrag call to the next.
    /// </summary>
    private Vector3 speed = Vector3.zero;


    void Awake() {
        thisText = GetComponentInChildren<Text>();
    }

    public void SetupThis(A11G6AnswerClass rAnswer) {
        thisText = GetComponentInChildren<Text>();
        thisAnswer = rAnswer;
        thisText.text = thisAnswer.answerText;
        // Cleared so a reused dragger can be answered again for the next question.
        answered = false;
    }

    public void OnBeginDrag(PointerEventData data) {
        thisText.raycastTarget = false;
    }

    public void OnDrag(PointerEventData data) {
        thisText.transform.position = Vector3.SmoothDamp(thisText.transform.position, data.position, ref speed, 0.015f);
    }

    public void OnEndDrag(PointerEventData data) {
        if (answered) {
            thisText.text = "Correct!";
        } else {
            thisText.raycastTarget = true;
        }
        thisText.transform.SetParent(this.transform);

    }

}
