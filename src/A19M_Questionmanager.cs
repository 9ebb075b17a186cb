/*
 * Receives a question from a map point, writes its text and answers into the answer buttons
 * already on the panel, then animates the panel in. A correct answer plays a sound, hides the
 * panel and adds one to the count. The fifth correct answer finishes the game through GameControl.
 * A wrong answer only plays a sound and an animation, so the panel stays open for another try.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class A19M_Questionmanager : MonoBehaviour
{
    public static A19M_Questionmanager instance;

    public GameObject questionCG;
    public Text questionString;
    private A19M_QuestionClass currentQuestion;

    private Animator anim;

    int answeredQuestions = 0;

    public void Awake()
    {
        anim = GetComponent<Animator>();
        instance = this;

        GameControl.instance.StartedGame();
    }

    //Receive a question
    public void ReceiveQuestion(A19M_QuestionClass q)
    {
        currentQuestion = q;
        questionString.text = currentQuestion.questionString;

        SetupButtons();
    }

    public void SetupButtons()
    {
        List<A19M_AnswerButton> buttons = new List<A19M_AnswerButton>();
        // The panel's existing buttons are reused. There must be at least as many buttons as
        // answers or the indexing throws, and any extra buttons keep their earlier text.
        buttons.AddRange(questionCG.GetComponentsInChildren<A19M_AnswerButton>());

        for (int i = 0; i < currentQuestion.answers.Count; i++)
        {
            buttons[i].SetupThis(currentQuestion.answers[i]);
        }

        ShowQuestion();
    }

    public void ShowQuestion()
    {
        anim.SetTrigger("Show");
    }

    public void HideQuestion()
    {
        anim.SetTrigger("Hide");
    }

    public void CorrectAnswer()
    {
        // currentQuestion is cleared on the first correct answer, so further clicks during the
        // hide animation are not counted again.
        if (currentQuestion == null) return;
        currentQuestion = null;
        A10D1AudioSystem.instance.Correct();

        anim.SetTrigger("Correct");
        HideQuestion();

        answeredQuestions++;

        // Checks for exactly 5 correct answers.
        if (answeredQuestions == 5)
        {
            GameControl.instance.FinishGame(false);
        }
    }

    public void WrongAnswer()
    {
        A10D1AudioSystem.instance.Wrong();

        anim.SetTrigger("Wrong");
    }
}
