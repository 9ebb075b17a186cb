/*
 * Runs a linear quiz. Awake registers this object as the static instance, shows the first question
 * and signals GameControl that the game has started. Each question sets an optional background,
 * the question text and the answer buttons' contents, then plays the question's clip. A correct
 * answer shows the next question after one second, or finishes the game after the last question. A
 * wrong answer only plays feedback and keeps the index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class A1M2QuestionManager : MonoBehaviour
{
    public List<A1M2QuestionClass> questions;

    public static A1M2QuestionManager instance;

    public AudioSource thisAS;

    public Image bgImage;
    public Transform answerOrganizer;
    public Text questionTxt;
    /// <summary>
    /// Index into questions of the question on screen; it starts at 0 and only grows in
    /// CorrectAnswer.
    /// </summary>
    private int currentIndex;

    private Animator anim;

    private void Awake()
    {
        instance = this;
        anim = GetComponent<Animator>();
        LoadNextQuestion();
        GameControl.instance.StartedGame();

    }
    public void LoadNextQuestion()
    {
        if (questions[currentIndex].background)
        {
            bgImage.sprite = questions[currentIndex].background;
        }
        questionTxt.text = questions[currentIndex].questionString;
        SetupAnswers();
    }
    public void SetupAnswers()
    {
        List<A1M2AnswerButton> buttons = new List<A1M2AnswerButton>();
        buttons.AddRange(answerOrganizer.GetComponentsInChildren<A1M2AnswerButton>());
        // Button i gets answer i, so each question's answer list needs at least as many entries as
        // there are buttons under answerOrganizer.
        for(int i = 0; i < buttons.Count; i++)
        {
            buttons[i].SetupThis(questions[currentIndex].answers[i]);
        }
        PlayAudio();
    }

    public void CorrectAnswer()
    {
        anim.SetTrigger("Correct");
        A10D1AudioSystem.instance.Correct();
        currentIndex++;

        // Example: with 3 questions, the third correct answer makes currentIndex 3, which is not
        // below 3, so the game finishes instead of loading.
        if(currentIndex < questions.Count)
        {
            StartCoroutine(WaitToNext());
        }
        else
        {
           GameControl.instance.FinishGame(false);
        }
    }
    public void WrongAnswer()
    {
        anim.SetTrigger("Wrong");
        A10D1AudioSystem.instance.Wrong();
    }
    public void PlayAudio()
    {
        // A clip that is still playing is not cut off: the new clip waits in QueueSound until the
        // source is silent.
        if (thisAS.isPlaying)
        {
            StartCoroutine(QueueSound(questions[currentIndex].questionAC));
        }
        else
        {
            thisAS.PlayOneShot(questions[currentIndex].questionAC);
        }
    }
    private IEnumerator QueueSound(AudioClip toPlay)
    {
        while (thisAS.isPlaying)
        {
            yield return new WaitForEndOfFrame();
        }
        thisAS.PlayOneShot(toPlay);
    }
    private IEnumerator WaitToNext()
    {
        // Real-time wait, so it still runs out while Time.timeScale is 0.
        yield return new WaitForSecondsRealtime(1f);
        LoadNextQuestion();
    }
}
