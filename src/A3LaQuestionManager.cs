/*
 * Answer data and the draggable button that shows it. Dragging moves only the text child, and a
 * text whose answer was accepted stays where it was dropped until the next SetupThis.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using UnityEngine.Events;

[Serializable]
public class A3LA_Answer {
	public string answer;
	public bool isCorrect;
}

public class A3LA_AnswerDragger : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {
	public A3LA_Answer thisAnswer;
	public Transform toMove;
	public UnityEngine.UI.Text thisText;
	public bool isAnswered = false;

	private void Awake () {
		thisText = GetComponentInChildren<UnityEngine.UI.Text>();
		toMove = thisText.transform;
	}

	public void SetupThis(A3LA_Answer a) {
		if(thisText == null) {
			thisText = GetComponentInChildren<UnityEngine.UI.Text>();
		}
		thisText.text = a.answer;
		thisAnswer = a;
		// Resetting isAnswered and reparenting the text back makes the button reusable for the
		// next question.
		isAnswered = false;
		toMove.transform.parent = transform;
	}
	#region IDraggable implementation

	public void OnBeginDrag (PointerEventData data)
	{
		if(!isAnswered) {
			thisText.raycastTarget = false;
			// The text is lifted three levels up so it moves outside its button.
			toMove.transform.parent = transform.parent.parent.parent;
		}
	}


	public void OnDrag (PointerEventData data)
	{
		if(!isAnswered) {
			Vector2 velocity = Vector2.zero;
			toMove.transform.position = Vector2.SmoothDamp(toMove.transform.position,data.position,ref velocity,0.01f);
		}
	}

	public void OnEndDrag (PointerEventData data)
	{
		if(!isAnswered) {
			toMove.transform.parent = transform;
		}
	}

	#endregion
}
