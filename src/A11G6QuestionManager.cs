/*
 * Runs drag-and-drop questions in which every answer marked correct must be dropped on the
 * picture. NextQuestion counts the correct answers into nAnswers, resets nAnswered, and fills the
 * drop target, title and draggers. Each correct drop raises nAnswered, and when it matches
 * nAnswers, WaitToNext advances currentIndex and shows the next question after three real-time
 * seconds. Once currentIndex passes the last question, NextQuestion calls GameControl.FinishGame
 * instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class A11G6QuestionManager : MonoBehaviour {
    public static A11G6QuestionManager instance;
    public List<A11G6QuestionClass> questions = new List<A11G6QuestionClass>();

    public A11G6Droper questionD;

    public Transform answerOrganizer;

    List<A11G6Dragger> answerDs = new List<A11G6Dragger>();

    public Text questionText;

    private int currentIndex;
    private Animator anim;

    private int nAnswers;
    private int nAnswered;
    Coroutine running = null;
    public void Awake() {
        anim = GetComponent<Animator>();
        instance = this;
        // Draggers are taken from answerOrganizer's children in hierarchy order, and answer i goes
        // to dragger i, so there must be at least as many draggers as answers.
        for (int i = 0; i < answerOrganizer.childCount; i++) {
            answerDs.Add(answerOrganizer.GetComponentsInChildren<A11G6Dragger>()[i]);
        }
        NextQuestion();
        GameControl.instance.StartedGame();
    }

    public void CorrectAnswer() {
        anim.SetTrigger("Correct");
        A10D1AudioSystem.instance.Correct();
        nAnswered++;
        Debug.Log("Correct answers : " + nAnswered + ". Answers Remaining : " + nAnswers);
        // A delay still held in running is stopped before a new one starts.
        if (nAnswered == nAnswers) {
            if (running == null) {
                running = StartCoroutine(WaitToNext());
            }
            else {
                StopCoroutine(running);
                running = StartCoroutine(WaitToNext());
            }
           
        }
    }

    public void WrongAnswer() {
        anim.SetTrigger("Wrong");
        A10D1AudioSystem.instance.Wrong();
    }

    public void SetupAnswers() {
        for (int i = 0; i < questions[currentIndex].answers.Count; i++) {
            answerDs[i].SetupThis(questions[currentIndex].answers[i]);
        }
    }

    public void NextQuestion() {
        // Example: answers marked true, false, true give nAnswers 2, so two correct drops are
        // needed.
        if (currentIndex < questions.Count) {
            nAnswers = 0; nAnswered = 0;
            for (int i=0; i<questions[currentIndex].answers.Count; i++) {
                if (questions[currentIndex].answers[i].isCorrect) {
                    nAnswers++;
                }
            }
            questionD.SetupThis(questions[currentIndex]);
            questionText.text = questions[currentIndex].questionTitle;
            SetupAnswers();
        } else {
            GameControl.instance.FinishGame();
        }
    }

    IEnumerator WaitToNext() {
        // The index moves before the wait, so it already points at the next question during the
        // three seconds.
        currentIndex++;
        yield return new WaitForSecondsRealtime(3);
        NextQuestion();
    }
}
