/*
 * Runs a multiple-choice quiz with an optional image per question. Awake registers the instance,
 * collects the answer buttons, shows the first question and resets the ended, finishedGame and
 * failedGame flags on the GameControl object. A correct answer shows the next question after one
 * real-time second. After the last question it waits 1.2 seconds, plays the finish animation and
 * finishes the game. A wrong answer only plays feedback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[System.Serializable]
public class M2A2G4_AnswerClass
{
    public string answerStr;
    public bool isCorrect;
}

[System.Serializable]
public class M2A2G4_QuestionClass
{
    public string questionStr;
    public Sprite questionImage;
    public List<M2A2G4_AnswerClass> answers = new List<M2A2G4_AnswerClass>();
}
public class M2A2G4_Questionmanager : MonoBehaviour
{
    public List<M2A2G4_QuestionClass> questions = new List<M2A2G4_QuestionClass>();
    public List<M2A2G4_AnswerButton> buttons = new List<M2A2G4_AnswerButton>();

    public Text questionTxt;
    public Image questionImg;
    public Transform answersContainer;

    public static M2A2G4_Questionmanager instance;
    private Animator anim;
    private int currentIndex;

    public Animator finishAnim;

    /// <summary>
    /// Local guard that lets WinGame take effect only once; it is separate from GameControl's own
    /// finishedGame field.
    /// </summary>
    private bool finishedGame = false;
    public void Awake()
    {
        instance = this;
        anim = GetComponent<Animator>();
        CaptureButtons();
        SetupQuestion();
        GameControl.instance.StartedGame();

                    GameControl controlerzin = GameObject.Find("GameControl").GetComponent<GameControl>();
            controlerzin.ended = false;
            controlerzin.finishedGame = false;
            controlerzin.failedGame = false;
    }
    public void CaptureButtons()
    {
        buttons.Clear();
        buttons.AddRange(answersContainer.GetComponentsInChildren<M2A2G4_AnswerButton>());
    }
    public void SetupQuestion()
    {
        if (questions == null || questions.Count == 0)
        {
            Debug.LogError("Nenhuma pergunta disponível.");
            return;
        }

        // Handles SetupQuestion being called past the last question: the game ends through WinGame
        // instead of indexing out of range.
        if (currentIndex >= questions.Count)
        {
            Debug.LogWarning("Índice fora do limite. Finalizando o jogo.");
            WinGame();
            return;
        }


        questionTxt.text = questions[currentIndex].questionStr;

        if (questions[currentIndex].questionImage)
        {
            questionImg.sprite = questions[currentIndex].questionImage;
            // A clear color hides the Image when the question has no sprite, so the previous
            // question's picture doesn't stay visible.
            questionImg.color = Color.white;
        }
        else
        {
            questionImg.color = Color.clear;
        }

        // Re-collects the buttons when fewer than four are cached.
        if (buttons.Count < 4)
        {
            CaptureButtons();
        }

        SetupAnswers();
    }

    public void SetupAnswers()
    {
        if (!answersContainer)
        {
        answersContainer = GameObject.Find("AnswerOrganizer").GetComponent<Transform>();
        }
        // Loops over the answers, not the buttons, so a question may have no more answers than
        // there are buttons; extra buttons keep their previous setup.
        for(int i = 0; i < questions[currentIndex].answers.Count; i++)
        {
            buttons[i].SetupThis(questions[currentIndex].answers[i]);
        }
    }
    public void CorrectAnswer()
    {
        A10D1AudioSystem.instance.Correct();
        anim.SetTrigger("Correct");

        currentIndex += 1;
        if(currentIndex < questions.Count)
        {
            StartCoroutine(WaitFNextQuestion());
        }
        else
        {
            StartCoroutine(FinishGameRoutine());
        }
    }
    public void WrongAnswer()
    {
        A10D1AudioSystem.instance.Wrong();
        anim.SetTrigger("Wrong");
    }
    private IEnumerator WaitFNextQuestion()
    {
        yield return new WaitForSecondsRealtime(1f);
        SetupQuestion();
    }
    private IEnumerator FinishGameRoutine()
    {
        yield return new WaitForSecondsRealtime(1.2f);

        WinGame();
        // WinGame runs before FinishGame; because of its guard, any later WinGame call does
        // nothing.
        GameControl.instance.FinishGame(false);
    }
        public void WinGame()
    {
        if (finishedGame) return;

        finishedGame = true;

        if (finishAnim != null)
        {
            finishAnim.SetTrigger("Success");
        }
        else
        {
            Debug.LogWarning("Animator de finalização não atribuído.");
        }

        GameControl controler = GameObject.Find("GameControl").GetComponent<GameControl>();
        controler.finishedGame = true;
    }
}
