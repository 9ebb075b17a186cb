/*
 * Runs a sequence of picture questions, each with a text, an image and one answer per button, and
 * Awake shows the first question. A correct answer plays a sound and an animation; two real-time
 * seconds later it moves to the next question, or calls GameControl.FinishGame after the last one.
 * A wrong answer only plays its sound and animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class A10GQuestionManager : MonoBehaviour
{
    public static A10GQuestionManager instance;
    public List<A10GQuestionClass> questions = new List<A10GQuestionClass>();
    public List<A10GAnswerButton> answerButtons = new List<A10GAnswerButton>();
    public Text questionText;
    public Image questionImage;
    private int currentIndex;
    private Animator anim;
    private void Awake()
    {
        instance = this;
        anim = GetComponent<Animator>();
        SetupQuestion();
        GameControl.instance.StartedGame();
    }

    public void NextQuestion()
    {
        currentIndex++;
        SetupQuestion();
    }

    public void SetupQuestion()
    {
        questionText.text = questions[currentIndex].question;
        questionImage.sprite = questions[currentIndex].qImage;
        SetupAnswers();
    }
    public void SetupAnswers()
    {
        // Answer i goes to button i, so each question needs at least as many answers as there are
        // buttons.
        for (int i = 0; i < answerButtons.Count; i++)
        {
            answerButtons[i].SetupThis(questions[currentIndex].answers[i]);
        }
    }

    public void CorrectAnswer()
    {
        A10D1AudioSystem.instance.Correct();
        anim.SetTrigger("Correct");
       StartCoroutine(WaitABit());
    }

    public void WrongAnswer()
    {
        A10D1AudioSystem.instance.Wrong();
       anim.SetTrigger("Wrong");
    }

    /// <summary>
    /// Example with 3 questions: after a correct answer at index 1, 1 &lt; 2 so index 2 is shown;
    /// after index 2 the game finishes.
    /// </summary>
    IEnumerator WaitABit()
    {
        yield return new WaitForSecondsRealtime(2);
        if (currentIndex<questions.Count-1)
        {
           NextQuestion();
        }
        else
        {
           GameControl.instance.FinishGame();
        }
    }
}
