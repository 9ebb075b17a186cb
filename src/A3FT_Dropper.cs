/*
 * Drop slot that accepts a dragged answer only when the answer's index equals its own, then
 * reparents the answer's text here and reports the match.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class A3FT_Dropper : MonoBehaviour, IDropHandler {
	public A3FT_Question thisQuestion;
	public int index;

	public void SetupThis(int receivedIndex, A3FT_Question receivedQ) {
		thisQuestion = receivedQ;
		index = receivedIndex;
	}

	#region IDropHandler implementation

	public void OnDrop(PointerEventData data)
	{
		A3FT_Dragger draggerTemp = data.pointerDrag.GetComponent<A3FT_Dragger>();
		// A mismatched drop changes nothing, so the dragger's end-drag puts the text back under
		// its button.
		if(draggerTemp.index == index) {
			draggerTemp.answered = true;
			draggerTemp.toMove.parent = transform;
			GameObject.Find("QuestionManager").GetComponent<A3FT_QuestionManager>().AddToAnswered();
		}
	}

	#endregion
}
