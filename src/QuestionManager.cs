/*
 * Runs an image quiz in which each Question has a sprite, its answer strings and the index of the
 * right one. Awake resets the win and loss flags, shows the first question and starts a coroutine
 * that polls the timer every 0.1 s of real time. Clicks from ButtonBehaviour reach ReceiveAnswer.
 * A correct index either plays the "Answered" transition and loads the next question with the
 * buttons locked, or, after the last question, marks the game won. The poll ends on a win by
 * pausing the timer, or when time runs out by showing the game-over panel and flagging the loss.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// correctCorrectAnswer is compared with a button's position in the buttons list, counted from 0.
/// </summary>
[Serializable]
public class Question
{
    [SerializeField]
    public Sprite thisQuestionSprite;
    [SerializeField]
    public List<string> answers;
    [SerializeField]
    public int correctAnswer;
}
public class QuestionManager : MonoBehaviour
{
    public static bool finishedGame = false;
    public static bool failedGame = false;

    public List<Question> questions;
    public static QuestionManager instance;

    private Question currentQuestion;
    public Image questionImage;

    /// <summary>
    /// Index of the question UpdateQuestion will show next, so it is one past the question on
    /// screen.
    /// </summary>
    private int nextQuestion;
    private Animator anim;

    public List<GameObject> buttons;

    private TimerScript timer;

    private CanvasGroup buttonContainer;

    private void Awake()
    {
        GameControl.instance.StartedGame();
        finishedGame = false;
        failedGame = false;
        ControllerQuestions.ended = false;
        buttonContainer = GameObject.Find("ButtonContainer").GetComponent<CanvasGroup>();
        timer = GameObject.Find("Counter").GetComponent<TimerScript>();
        instance = this;
        anim = GetComponent<Animator>();
        nextQuestion = 0;
        UpdateQuestion();

        StartCoroutine(Routine());
    }
    private IEnumerator Routine()
    {
        while (true)
        {
            if (!finishedGame)
            {
                // limitTime is the value TimerScript counts down.
                if (timer.limitTime <= 0f)
                {
                    failedGame = true;
                    Animator gameOver = GameObject.Find("GameOverPanel").GetComponent<Animator>();
                    gameOver.SetBool("done", true);
                    Lost();
                    // Leaving the loop ends the coroutine, so the loss is handled once.
                    break;
                }
            }
            else
            {
                timer.PauseTimer();
                break;
            }
            // Real-time waits are not slowed or stopped by Time.timeScale.
            yield return new WaitForSecondsRealtime(0.1f);
        }

    }

    private void win()
    {
        GameControl game = GameObject.Find("GameControl").GetComponent<GameControl>();
        game.finishedGame = true;
    }

    private void Lost()
    {
        GameControl game = GameObject.Find("GameControl").GetComponent<GameControl>();
        game.failedGame = true;
    }

    public void UpdateQuestion()
    {
        currentQuestion = questions[nextQuestion];
        questionImage.sprite = currentQuestion.thisQuestionSprite;
        UpdateButtons();
        nextQuestion++;       
    }

    public void Answered()
    {
        // With 3 questions, answering the third leaves nextQuestion at 3, which is not below 3, so
        // the game is won.
        if (nextQuestion<questions.Count)
        {
            anim.SetBool("Answered", true);
            StartCoroutine(WaitToChange());
            // Buttons stay locked until WaitToChange unlocks them, so a second click cannot answer
            // during the transition.
            DeactivateButtons();
        }
        else
        {
            win();
            anim.SetBool("Finished", true);
            finishedGame = true;
        }
    }

    IEnumerator WaitToChange()
    {
        // "Answered" stays set for 1 s, and the next question appears 1.25 s later, 2.25 s after
        // the answer.
        yield return new WaitForSecondsRealtime(1f);
        anim.SetBool("Answered", false);
        yield return new WaitForSecondsRealtime(1.25f);
        UpdateQuestion();
        ActivateButtons();
    }

    public void ReceiveAnswer(int i)
    {
        // A wrong answer does nothing.
        if(i == currentQuestion.correctAnswer)
        {
            Answered();
        }
        else
        {
        }
    }

    private void UpdateButtons()
    {
        for (int i = 0; i < buttons.Count; i++)
        {
            // Each button's value is its position in the list, and every button needs a matching
            // entry in answers.
            buttons[i].GetComponent<ButtonBehaviour>().Setup(i, currentQuestion.answers[i]);
        }
    }

    private void DeactivateButtons()
    {
        buttonContainer.interactable = false;
    }

    private void ActivateButtons()
    {
        buttonContainer.interactable = true;
    }
}
