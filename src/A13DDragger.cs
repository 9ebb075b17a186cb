/*
 * Draggable word label for the ordering game. When a drag starts, the text child moves under the
 * object named "Game Canvas" and stops taking raycasts, so the slot beneath can receive the drop;
 * it then follows the pointer. On release it returns under this object. If A13DDropper accepted
 * it, its text is cleared and raycasts stay off; otherwise it can be picked up again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class A13DDragger : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler {

	#region Public Vars
	public bool isAnswered;
	#endregion

	#region Serialized Vars
	Text thisText;
	#endregion

	#region Non-Serialized Vars
	public A13DAnswerClass thisAnswer;
	#endregion

	#region Custom Methods
	public void SetupThis (A13DAnswerClass rAnswer) {
		thisAnswer = rAnswer;

		if (!thisText) {
			thisText = GetComponentInChildren<Text>();
		}

		thisText.text = thisAnswer.answerStr;
	}

	#endregion

	#region IBeginDragHandler implementation
	public void OnBeginDrag(PointerEventData data) {
		thisText.raycastTarget = false;
		// An object named exactly "Game Canvas" must exist, or Find returns null here.
		thisText.transform.parent = GameObject.Find("Game Canvas").transform;
	}
	#endregion

	#region MyRegion
	public void OnDrag(PointerEventData data) {
		// The velocity starts at zero on every call, so SmoothDamp carries no velocity between
		// drag events.
		Vector3 spring = Vector3.zero;
		thisText.transform.position = Vector3.SmoothDamp(thisText.transform.position, data.position, ref spring, 0.005f);
	}
	#endregion

	#region IEndDragHandler implementation
	public void OnEndDrag(PointerEventData data) {
		thisText.transform.parent = transform;

		if (!isAnswered) {
			thisText.raycastTarget = true;
		} else {
			thisText.text = "";
		}
	}
	#endregion
}
