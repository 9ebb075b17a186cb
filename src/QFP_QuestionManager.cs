/*
 * Runs the picture quiz. On Awake it spawns one card per configured question into a scrolling
 * column, followed by an end button, and clears the shared GameControl end flags. The first press
 * of the end button reveals every card's correct answer and counts the correct picks. The button
 * is then rewired, so the next press decides pass or fail from that score.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



public class QFP_QuestionManager : MonoBehaviour
{
    public static QFP_QuestionManager instance;
    public List<QFP_Question> questions;
    public Transform questionsTransform;
    private int playerPoints;
    private Button endBtnGo;
    public Animator canvasAnim;

    [System.Runtime.InteropServices.DllImport("__Internal")]
    public static extern void FinishedGame();

    [System.Runtime.InteropServices.DllImport("__Internal")]
    public static extern void FailedGame();

    [System.Runtime.InteropServices.DllImport("__Internal")]
    public static extern void StartedGame();

    public GameObject questionPrefab, endButton;
    public CanvasGroup totalAnswer;
    public ScrollRect scroll;


    
    private void Awake()
    {
        QFP_QuestionManager.instance = this;
        PopulateQuestions();
        GameControl gc = GameObject.Find("GameControl").GetComponent<GameControl>();
        gc.ended = false;
        gc.finishedGame = false;
        gc.failedGame = false;
    }

    public void PopulateQuestions()
    {
        for (int i = 0; i < questions.Count; i++)
        {
            // Each card adds 1200 units of height to the content rect, so the column can scroll
            // over all the cards.
            questionsTransform.GetComponent<RectTransform>().sizeDelta += new Vector2(0, 1200f);
            QFP_QuestionObject gObject = Instantiate(questionPrefab, questionsTransform, false).GetComponent<QFP_QuestionObject>();
            gObject.SetupThis(questions[i]);
        }
        endBtnGo = Instantiate(endButton, questionsTransform, false).GetComponent<Button>();
        // After all heights are added, the content is shifted by rect.y, which is the bottom edge
        // relative to the pivot.
        questionsTransform.GetComponent<RectTransform>().anchoredPosition += new Vector2(0, questionsTransform.GetComponent<RectTransform>().rect.y);
    }

    public void RevealAnswers()
    {
        for (int i = 0; i < questions.Count; i++)
        {
            // Indexing the child cards by i assumes they sit in the same order as questions. This
            // holds because they were instantiated in that order.
            questionsTransform.GetComponentsInChildren<QFP_QuestionObject>()[i].RevealCorrectAnswer();
        }
        CalculateScore();
    }

    public void CalculateScore()
    {
        for (int i = 0; i < questions.Count; i++)
        {
            QFP_Answer given = questionsTransform.GetComponentsInChildren<QFP_QuestionObject>()[i].TransmitAnswer();
            if (given != null && given.isCorrect)
            {
                // playerPoints is never reset, so scoring relies on running only once per session.
                playerPoints++;
            }
        }
        Debug.Log(playerPoints.ToString());
        totalAnswer.alpha = 1f;
        totalAnswer.GetComponentInChildren<Text>().text = playerPoints.ToString() + "/" + questions.Count;
        endBtnGo.GetComponentInChildren<Text>().text = "End Game";
        // Removing every runtime listener stops further reveal calls, so the next click only runs
        // ActuallyEnd.
        endBtnGo.onClick.RemoveAllListeners();
        endBtnGo.onClick.AddListener(ActuallyEnd);
    }

    public void ActuallyEnd()
    {
        GameControl gc = GameObject.Find("GameControl").GetComponent<GameControl>();
        // Passing needs more than half the questions. With 5 questions, 5 / 2 is 2, so 3 correct
        // answers pass; with 4 questions, 3 are also needed.
        if (playerPoints > questions.Count / 2)
        {
            GameOver();
            gc.finishedGame = true;
        }
        else
        {
            gc.failedGame = true;
            Failed();
        }
    }

    public void GameOver()
    {
    }

    public void Failed()
    {

    }
    
}
