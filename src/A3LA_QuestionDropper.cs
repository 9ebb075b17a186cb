/*
 * Single drop target for the picture quiz. The manager fills it with the current question's
 * sprite, and a drop counts only if the dragged answer is marked correct and not yet used.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class A3LA_QuestionDropper : MonoBehaviour, IDropHandler {
	public string questionName;
	public int index;
	private A3LA_QuestionManager questionM;
	public Image thisImage;

	private void Awake () {
		questionM = GameObject.Find("QuestionManager").GetComponent<A3LA_QuestionManager>();
	}

	public void SetupThis(A3LA_Question q) {
		thisImage = GetComponent<Image>();
		thisImage.sprite = q.sprite;
		questionName = q.name;
	}

	#region IDropHandler implementation
	public void OnDrop(PointerEventData data)
	{
		A3LA_AnswerDragger draggerTemp = data.pointerDrag.GetComponent<A3LA_AnswerDragger>();
		// Setting isAnswered after reporting stops the same answer from advancing the quiz twice.
		if(draggerTemp.thisAnswer.isCorrect && !draggerTemp.isAnswered) {
			GameObject.Find("QuestionManager").GetComponent<A3LA_QuestionManager>().CorrectAnswer();
			draggerTemp.isAnswered = true;
		}
	}

	public void Bye() {
		thisImage.color = Color.clear;
	}
	#endregion
}
