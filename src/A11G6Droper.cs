/*
 * Drop target that shows the question picture. When a correct A11G6Dragger is dropped here, it is
 * marked answered before CorrectAnswer is reported, so its end-of-drag handler, which runs after
 * the drop, shows it as done. A wrong drop is reported through WrongAnswer.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class A11G6Droper : MonoBehaviour, IDropHandler{
    public A11G6QuestionClass thisQuestion;
    Image thisImage;

    public void SetupThis(A11G6QuestionClass rQ) {
        thisImage = GetComponent<Image>();
        thisQuestion = rQ;
        thisImage.sprite = thisQuestion.questionImage;
    }

    public void OnDrop(PointerEventData data) {
        A11G6Dragger d = data.pointerDrag.GetComponent<A11G6Dragger>();
		if (d.thisAnswer.isCorrect) {
			d.answered = true;
            A11G6QuestionManager.instance.CorrectAnswer();
        } else {
			A11G6QuestionManager.instance.WrongAnswer();
		}
    }

}
