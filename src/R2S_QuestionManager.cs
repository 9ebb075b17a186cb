/*
 * Runs a picture-guessing quiz in which the image is covered by blockers. One blocker is cleared
 * at random when a question starts, and another after each wrong answer. A correct answer earns
 * 100 points times the remaining tips. After one second, the next question loads or GameControl is
 * told the game is finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class R2S_QuestionManager : MonoBehaviour
{
    public static R2S_QuestionManager instance;


    public List<R2S_QuestionClass> questions = new List<R2S_QuestionClass>();

    public List<R2S_AnswerButton> buttons = new List<R2S_AnswerButton>();

    public Text pScoreTxt;
    public Text cQScoreTxt;

    public Image questionImage;

    private int defaultQScore = 100;

    private int playerScore = 0;
    private int currentIndex = 0;

    public List<Image> blockers = new List<Image>();
    List<int> toUseBlockers = new List<int>();

    private Animator anim;

    int currentTip = 0;

    public void Awake()
    {
        instance = this;
        anim = GetComponent<Animator>();
        SetupQuestion();
        GameControl.instance.StartedGame();
    }

    public void SetupQuestion()
    {
        ResetBlockers();
        // Each question starts worth 3 tips, shown as 300 points.
        currentTip = 3;
        UpdateScore();
        questionImage.sprite = questions[currentIndex].questionSprite;
        SetupAnswers();
    }

    public void UpdateScore()
    {
        int currentScore = defaultQScore * currentTip;
        cQScoreTxt.text = currentScore.ToString();
        pScoreTxt.text = playerScore.ToString();
    }

    public void SetupAnswers()
    {
        for (int i = 0; i < buttons.Count; i++)
        {
            // Buttons take answers by position, so every question needs at least as many answers
            // as there are buttons.
            buttons[i].Setup(questions[currentIndex].answers[i]);
        }
        DoNextBlocker();
    }

    public void CorrectAnswer()
    {
        currentIndex++;
        // For example, two wrong picks lower currentTip from 3 to 1, so the correct answer then
        // adds 100.
        playerScore += defaultQScore * currentTip;
        UpdateScore();
        anim.SetTrigger("Correct");
        foreach (R2S_AnswerButton b in buttons) b.GetComponent<Button>().interactable = false;
        StartCoroutine(WaitToNext());
        A10D1AudioSystem.instance.Correct();
    }

    public void WrongAnswer()
    {
        anim.SetTrigger("Wrong");
        currentTip--;
        UpdateScore();
        DoNextBlocker();
        A10D1AudioSystem.instance.Wrong();
    }

    public void ResetBlockers()
    {
        toUseBlockers.Clear();
        for (int i = 0; i < blockers.Count; i++)
        {
            blockers[i].color = Color.white;
            toUseBlockers.Add(i);
        }
    }

    public void DoNextBlocker()
    {
        // Removing the drawn index from toUseBlockers keeps a cleared blocker from being picked
        // again. The pool must not be empty when this runs.
        int randomIndex = Random.Range(0, toUseBlockers.Count);
        int realIndex = toUseBlockers[randomIndex];
            blockers[realIndex].color = Color.clear;
            toUseBlockers.RemoveAt(randomIndex);
    }

    IEnumerator WaitToNext()
    {
        yield return new WaitForSeconds(1f);
        // currentIndex was already advanced in CorrectAnswer, so this checks whether any question
        // remains.
        if (currentIndex < questions.Count)
        {
            SetupQuestion();
        } else
        {
            GameControl.instance.FinishGame(false);
        }
        
    }
    
    
}
