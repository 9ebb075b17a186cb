/*
 * Runs a matching round. Each question's answer is dealt to a random button, then questions are
 * drawn one at a time without repeats and each title is revealed with a flicker animation. A click
 * reports the question index its button holds. If that index equals the current question, the
 * button is marked correct and the next question is drawn; otherwise the button plays its wrong
 * animation and the question stays. When no questions remain, the Win trigger fires and
 * GameControl.finishedGame is set.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class A8CQuestionManager : MonoBehaviour
{

    public static A8CQuestionManager instance;

    public List<A8CQuestionClass> questions = new List<A8CQuestionClass>();
    /// <summary>
    /// Indices of questions not yet asked; SetupNextQuestion removes one on every draw.
    /// </summary>
    private List<int> possibleQuestions = new List<int>();

    private int currentIndex = 0;

    private Animator anim;
    public Transform answersOrganizer;

    public Text questionTitle;
    private Color defaulTextColor;

    private GameControl gameControl;
    private void Awake()
    {

        instance = this;
        anim = GetComponent<Animator>();
        for (int i = 0; i < questions.Count; i++)
        {
            possibleQuestions.Add(i);
        }
        defaulTextColor = questionTitle.color;
        SetupButtons();
        gameControl = GameObject.Find("GameControl").GetComponent<GameControl>();
        gameControl.ended = false;
        gameControl.finishedGame = false;
        gameControl.failedGame = false;
    }

    public void SetupButtons()
    {
        List<A8CAnswerButton> buttons = new List<A8CAnswerButton>();
        buttons.AddRange(answersOrganizer.GetComponentsInChildren<A8CAnswerButton>());

        Debug.Log("Contagem de botoes = " + buttons.Count);


        List<int> tempList = new List<int>();
        for (int i = 0; i < questions.Count; i++)
        {
            tempList.Add(i);
        }

        for (int i = 0; i < questions.Count; i++)
        {
            // This deals answers without repeats: with tempList [0,1,2] and a roll of 1, button 0
            // gets question 1's answer and tempList becomes [0,2]. It needs at least as many
            // buttons under answersOrganizer as there are questions.
            int randomIndex = Random.Range(0, tempList.Count);
            int pointer = tempList[randomIndex];
            buttons[i].SetupThis(questions[pointer].thisAnswer, pointer);
            tempList.RemoveAt(randomIndex);
        }
        SetupNextQuestion();
    }

    public void AnimateNextQuestion()
    {
        anim.SetTrigger("NextQuestion");
        StartCoroutine(animateRandomColors());
    }

    public void SetupNextQuestion()
    {
        if (possibleQuestions.Count > 0)
        {
            int randomIndex = Random.Range(0, possibleQuestions.Count);
            int pointer = possibleQuestions[randomIndex];
            possibleQuestions.RemoveAt(randomIndex);
            currentIndex = pointer;
            AnimateNextQuestion();
        }
        else
        {
            WinGame();
        }
    }

    public void WinGame()
    {
        anim.SetTrigger("Win");
        gameControl.finishedGame = true;
    }

    public void TestIfCorrect(int receivedIndex, GameObject sender)
    {
        if (receivedIndex == currentIndex)
        {
            sender.GetComponent<A8CAnswerButton>().Correct();
            SetupNextQuestion();
        }
        else
        {
            sender.GetComponent<A8CAnswerButton>().Wrong();
        }
    }

    IEnumerator animateRandomColors()
    {
        StartCoroutine(AnimateToColor(defaulTextColor));
        // Each wait grows by 0.05 s (0, 0.05, 0.1, ...), so the random titles flicker more and
        // more slowly before the real one lands. Realtime waits ignore Time.timeScale.
        for(float i = 0; i < .5f; i += .05f)
        {
            yield return new WaitForSecondsRealtime(i);
            questionTitle.text = questions[Random.Range(0, questions.Count)].questionTitle;
        }
        questionTitle.text = questions[currentIndex].questionTitle;
        StartCoroutine(AnimateToColor(questions[currentIndex].qColor));
        yield return new WaitForSecondsRealtime(1f);
        anim.SetTrigger("FinishAnimating");
    }

    IEnumerator AnimateToColor(Color toColor)
    {
        Color sampleColor = questionTitle.color;
        // Steps of 0.05 s over about twenty passes take roughly a second. i stays below 1, so the
        // assignment after the loop snaps to the exact target colour.
        for(float i = 0; i < 1; i += .05f)
        {
            yield return new WaitForSecondsRealtime(.05f);
            questionTitle.color = Color.Lerp(sampleColor, toColor, i);
        }
        questionTitle.color = toColor;
    }

}
