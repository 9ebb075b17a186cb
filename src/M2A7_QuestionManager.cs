/*
 * Sets up the whole picture-matching game at once. Awake spawns one picture slot per question
 * under topOrganizer and one answer label per question under bottomOrganizer, each in its own
 * random order. It then resets GameControl's ended, finishedGame and failedGame flags. Each
 * correct drop raises a counter; when it equals the number of questions, the game waits two
 * seconds, plays the finish animation and finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class M2A7_QuestionClass
{
    public Sprite questionSprite;
    public M2A7_AnswerClass answer;
}
public class M2A7_QuestionManager : MonoBehaviour
{
    public static M2A7_QuestionManager instance;
    public List<M2A7_QuestionClass> questions;

    public Transform topOrganizer, bottomOrganizer;
    public GameObject questionPrefab, answerPrefab;
    private Animator anim;
    private int currentIndex;
    public Animator finishAnim;
    private bool finishedGame = false;
    private bool ended = false;
    public void Awake()
    {
        instance = this;
        anim = GetComponent<Animator>();
        for (int i = 0; i < questions.Count; i++)
        {
            // Stores each answer's position in the question list.
            questions[i].answer.index = i;
        }
        SetupQuestions();
        GameControl.instance.StartedGame();
        GameControl controlerzin = GameObject.Find("GameControl").GetComponent<GameControl>();
            controlerzin.ended = false;
            controlerzin.finishedGame = false;
            controlerzin.failedGame = false;
    }
    public void SetupQuestions()
    {
        // Index pool drawn from without replacement, so each question gets exactly one slot, in
        // random order.
        List<int> listinho = new List<int>();
        for (int i = 0; i < questions.Count; i++)
        {
            listinho.Add(i);
        }
        for (int i = 0; i < questions.Count; i++)
        {
            int currentIndex_ = Random.Range(0, listinho.Count);
            int indexNumber = listinho[currentIndex_];
            M2A7_Dropper dropa = Instantiate(questionPrefab, topOrganizer, false).GetComponent<M2A7_Dropper>();
            dropa.SetupThis(questions[indexNumber]);
            listinho.RemoveAt(currentIndex_);
        }
        SetupAnswers();
    }
    public void SetupAnswers()
    {
        // Drawn separately from the slot order, so labels and pictures are shuffled independently.
        List<int> listinho = new List<int>();
        for (int i = 0; i < questions.Count; i++)
        {
            listinho.Add(i);
        }
        for (int i = 0; i < questions.Count; i++)
        {
            int currentIndex_ = Random.Range(0, listinho.Count);
            int indexNumber = listinho[currentIndex_];
            M2A7_Dragger dragg = Instantiate(answerPrefab, bottomOrganizer, false).GetComponent<M2A7_Dragger>();
            dragg.SetupThis(questions[indexNumber].answer);
            listinho.RemoveAt(currentIndex_);
        }
    }
    public void Correct()
    {
        // Here currentIndex counts correct matches rather than pointing at a question on screen.
        currentIndex += 1;
        A10D1AudioSystem.instance.Correct();
        if(currentIndex == questions.Count)
        {
            StartCoroutine(WaitToEnd());
        }
    }
    public void Wrong()
    {
        A10D1AudioSystem.instance.Wrong();
    }
    private IEnumerator WaitToEnd()
    {
        // Scaled-time wait: it does not progress while Time.timeScale is 0.
        yield return new WaitForSeconds(2f);
        WinGame();
        GameControl.instance.FinishGame(false);
    }
        public void WinGame()
    {
        finishAnim.SetTrigger("Success");
        GameControl controler = GameObject.Find("GameControl").GetComponent<GameControl>();
        controler.finishedGame = true;
    }
}
