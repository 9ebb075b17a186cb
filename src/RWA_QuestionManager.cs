/*
 * Runs a draw-a-number quiz. The pick button starts a short number shuffle, then a number is drawn
 * without repeats from the pool of question indices and that question is shown. Each answer
 * triggers a Correct or Wrong animation and adds a point when right. Once the pool is empty, the
 * game shows the total and marks GameControl finished; otherwise it returns to the number screen
 * after a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RWA_QuestionManager : MonoBehaviour
{
    public static RWA_QuestionManager instance;

    private Button spinButton;

    [SerializeField]
    private List<int> possibleNumbers = new List<int>();

    [SerializeField]
    private List<RWA_QuestionClass> questions;

    private Animator animCanvas;

    private Text winText;

    private Text numberText;

    private int playerScore;
    private int pickedNumber;

    private RWA_QuestionObejct questionObject;

    private void Awake()
    {
        spinButton = transform.Find("PickBtn").GetComponent<Button>();
        spinButton.onClick.AddListener(AnimateNumbers);
        // The pool gets one index per question, added after any numbers already serialized in the
        // list.
        for (int i = 0; i < questions.Count; i++)
        {
            possibleNumbers.Add(i);
        }
        winText = GameObject.Find("PointsText").GetComponent<Text>();
        numberText = transform.Find("NumberText").GetComponent<Text>();
        animCanvas = GetComponent<Animator>();
        instance = this;
        questionObject = GameObject.Find("QuestionObject").GetComponent<RWA_QuestionObejct>();
        GameControl gc = GameObject.Find("GameControl").GetComponent<GameControl>();
        gc.ended = false;
        gc.finishedGame = false;
        gc.failedGame = false;
    }

    public void SetupQuestion()
    {
        questionObject.SetupQuestion(questions[pickedNumber]);
    }

    public void ReceiveAnswer(RWA_AnswerClass ac)
    {
        questionObject.DeactivateAnswers();
        if (ac.isCorrect)
        {
            CorrectAnswer();
        } else
        {
            WrongAnswer();
        }
        // The game ends right after the answer to the last drawn question, since drawing removes
        // that index from the pool.
        if (HasItEnded())
        {
            FinishGame();
        } else
        {
            NextQuestion();
            // The pick button reappears at once, while the switch back to the number screen waits
            // one second in WaitToShowNumbers.
            spinButton.gameObject.SetActive(true);
        }
    }

    public void NextQuestion()
    {
        StartCoroutine(WaitToShowNumbers());
    }

    public bool HasItEnded()
    {
        if (possibleNumbers.Count > 0)
        {
            return false;
        } else
        {
            return true;
        }
    }

    public void PickRandomNumber()
    {
        if (possibleNumbers.Count > 0)
        {
            // Drawing and then removing keeps each question to a single appearance. With pool {0,
            // 3, 4} and rI 1, question 3 is shown and {0, 4} remains.
            int rI = Random.Range(0, possibleNumbers.Count);
            pickedNumber = possibleNumbers[rI];
            possibleNumbers.RemoveAt(rI);
            numberText.text = pickedNumber.ToString();
            animCanvas.SetTrigger("GoToQuestion");
            SetupQuestion();
        } else
        {
            FinishGame();
        }
    }

    public void CorrectAnswer()
    {
        animCanvas.SetTrigger("Correct");
        playerScore++;
    }

    public void WrongAnswer()
    {
        animCanvas.SetTrigger("Wrong");
    }

    public void AnimateNumbers()
    {
        spinButton.gameObject.SetActive(false);
        StartCoroutine(DoCrazyNumbers());
    }

    IEnumerator DoCrazyNumbers()
    {
        // Each pass shows a random remaining number and then waits i seconds, so the waits grow by
        // 0.1 s until i reaches 0.6.
        for (float i = 0; i < 0.6f; i += 0.1f)
        {
            numberText.text = possibleNumbers[Random.Range(0, possibleNumbers.Count)].ToString();
            yield return new WaitForSecondsRealtime(i);
        }
        PickRandomNumber();
    }

    public void FinishGame()
    {
        animCanvas.SetTrigger("FinishedGame");
        winText.text = "Points : " + playerScore.ToString();
        GameControl gc = GameObject.Find("GameControl").GetComponent<GameControl>();
        gc.finishedGame = true;
    }

    IEnumerator WaitToShowNumbers()
    {
        // Realtime waits keep running even if Time.timeScale is zero.
        yield return new WaitForSecondsRealtime(1f);
        animCanvas.SetTrigger("Numbers");
    }
}
