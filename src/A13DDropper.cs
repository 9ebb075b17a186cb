/*
 * Numbered slot for the ordering game. A dropped word whose position equals thisIndex is written
 * into this object's Text, marked answered and reported as correct; any other word is reported as
 * wrong.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class A13DDropper : MonoBehaviour, IDropHandler {

	public int thisIndex = 0;

	Text thisText;
	public void SetupThis (int index) {
		thisIndex = index;
	}
	public void OnDrop (PointerEventData data) {
		// The dragged object must carry an A13DDragger.
		if (data.pointerDrag.GetComponent<A13DDragger>().thisAnswer.position == thisIndex) {
			thisText = GetComponent<Text>();
			thisText.text = data.pointerDrag.GetComponent<A13DDragger>().thisAnswer.answerStr;
			data.pointerDrag.GetComponent<A13DDragger>().isAnswered = true;
			A13DQuestionManager.instance.CorrectAnswer();
		} else {
			A13DQuestionManager.instance.WrongAnswer();
		}
	}

}
