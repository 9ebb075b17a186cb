/*
 * One question card. It shows the picture and prompt, spawns one answer button per choice with its
 * list index, and records the latest pick. On reveal it locks the buttons and shows the correct
 * and chosen answers. The manager reads the pick through TransmitAnswer to compute the score.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class QFP_QuestionObject : MonoBehaviour
{
	private QFP_Question thisQuestion;
	public QFP_Answer givenAnswer;
	private QFP_Answer correctAnswer;
	public Transform answersHolder;

	public GameObject answerPrefab;
	public Text questionText;
	public CanvasGroup answerPanel;
	public Text correctAnswerText;
	public Text playerAnswerText;

	
    public Image imageHolder;

	public void SetupThis(QFP_Question q)
    {
		imageHolder.sprite = q.thisImage;
		thisQuestion = q;
		questionText.text = thisQuestion.question;
		// If several answers are flagged correct, the last one wins. At least one answer must be
		// flagged, since RevealCorrectAnswer reads correctAnswer.answer.
		for (int i = 0; i < thisQuestion.answers.Count; i++)
		{
			if (thisQuestion.answers[i].isCorrect)
			{
				correctAnswer = thisQuestion.answers[i];
			}
		}
		SetupAnswers();
    }
	
	public void ReceiveAnswer(QFP_Answer a, int id)
    {
		givenAnswer = a;
		AlternatePicked(id);
    }

	public void AlternatePicked(int index)
    {
		// Child position i matches the id passed to SetupThis because the buttons are instantiated
		// in answer order, so only the chosen button keeps its highlight.
		for (int i = 0; i < answersHolder.childCount; i++)
        {
			if (i == index)
            {
				answersHolder.GetComponentsInChildren<QFP_AnswerObject>()[i].Picked();
            } else
            {
				answersHolder.GetComponentsInChildren<QFP_AnswerObject>()[i].Unpick();
			}
        }
    }

	public QFP_Answer TransmitAnswer()
    {
		return givenAnswer;
    }

	public void RevealCorrectAnswer()
    {
		List<QFP_AnswerObject> answerObject = new List<QFP_AnswerObject>();
		answerObject.AddRange(answersHolder.GetComponentsInChildren<QFP_AnswerObject>());
		for (int i = 0; i < answerObject.Count; i++)
        {
			answerObject[i].ShowIfWrong();
        }
		answerPanel.alpha = 1;
		correctAnswerText.text = correctAnswer.answer;
		// An unanswered question shows an empty player answer and scores nothing.
		playerAnswerText.text = givenAnswer != null ? givenAnswer.answer : "";
    }

	public void SetupAnswers()
    {
        for (int i = 0; i < thisQuestion.answers.Count; i++)
        {
			GameObject g = Instantiate(answerPrefab, answersHolder, false);
			QFP_AnswerObject aO = g.GetComponent<QFP_AnswerObject>();
			aO.SetupThis(i, thisQuestion.answers[i], this);
        }
    }
}
