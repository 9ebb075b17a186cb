/*
 * Displays the drawn question's text and picture, fills the shared answer buttons, and disables
 * them all once an answer arrives.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RWA_QuestionObejct : MonoBehaviour
{
    private Text questionTxt;
    private Image questionImage;
    private RWA_QuestionClass thisQuestion;
    private List<RWA_AnswerObject> answerObjects = new List<RWA_AnswerObject>();
    void Awake()
    {
        questionImage = transform.Find("QuestionImage").GetComponent<Image>();
        questionTxt = transform.Find("QuestionText").GetComponent<Text>();
        // The buttons are gathered once from AnswerOrganizer, and their order decides which answer
        // each one shows.
        answerObjects.AddRange(GameObject.Find("AnswerOrganizer").GetComponentsInChildren<RWA_AnswerObject>());
    }

    public void SetupQuestion(RWA_QuestionClass q)
    {
        // Without a picture, the previous question's image stays on screen.
        if (q.qImage != null)
        {
            questionImage.sprite = q.qImage;
        }
        thisQuestion = q;
        questionTxt.text = q.question;
        SetupAnswers();
    }

    public void SetupAnswers()
    {
        // Each question needs at least as many answers as there are buttons; any extra answers are
        // never shown.
        for (int i = 0; i < answerObjects.Count; i++)
        {
            answerObjects[i].Setup(thisQuestion.answers[i]);
        }
    }

    public void DeactivateAnswers()
    {
        for (int i = 0; i < answerObjects.Count; i++)
        {
            answerObjects[i].Shutup();
        }
    }
}
