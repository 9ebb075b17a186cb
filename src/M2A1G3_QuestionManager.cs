/*
 * Sets up a matching game with one drop target and one draggable answer per question. Awake first
 * makes the number of children under both organizers equal the question count, adding prefabs or
 * destroying extras. It then deals the questions, and each question's first answer, to those
 * children in two separately shuffled orders. Each correct drop calls AddtoCount, and the game
 * finishes when the count reaches the number of questions.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class M2A1G3_QuestionClass
{
    public string questionString;
    public List<M2A1G3_AnswerClass> thisAnswer = new List<M2A1G3_AnswerClass>();
}
public class M2A1G3_QuestionManager : MonoBehaviour
{
    public List<M2A1G3_QuestionClass> questions = new List<M2A1G3_QuestionClass>();

    public static M2A1G3_QuestionManager instance;

    public Transform answerOrganizer;
    public Transform questionOrganizer;
    public GameObject goDropper;
    public GameObject goDragger;
    private int currentCount;

    private Animator anim;
    private void Awake()
    {
        instance = this;
        currentCount = 0;
        RegulateChild();
        SetupAllQuestions();
        GameControl.instance.StartedGame();
    }
    public void SetupAllQuestions()
    {
        // Pool of unused question indices; drawing one at random and removing it gives each
        // question exactly once, in random order.
        List<int> listinho = new List<int>();
        for (int i = 0; i < questions.Count; i++)
        {
            listinho.Add(i);
        }
        for (int i = 0; i < questions.Count; i++)
        {
            // Example: with pool {0,1,2}, Random.Range(0,3) returning 1 picks question 1 and
            // leaves {0,2}; the int overload excludes its upper bound.
            int currentIndex_ = Random.Range(0,listinho.Count);
            int indexNumber = listinho[currentIndex_];
            questionOrganizer.GetComponentsInChildren<M2A1G3_Dropper>()[i].Setup(questions[indexNumber]);
            listinho.RemoveAt(currentIndex_);
        }
        SetupAllAnswers();
    }

    public void SetupAllAnswers()
    {
        List<int> listinho = new List<int>();
        for (int i = 0; i < questions.Count; i++)
        {
            listinho.Add(i);
        }
        for (int i = 0; i < questions.Count; i++)
        {
            int currentIndex_ = Random.Range(0,listinho.Count);
            int indexNumber = listinho[currentIndex_];
            // Only the first accepted answer of each question becomes a chip, so there is one chip
            // per question.
            answerOrganizer.GetComponentsInChildren<M2A1G3_Dragger>()[i].Setup(questions[indexNumber].thisAnswer[0]);
            listinho.RemoveAt(currentIndex_);
        }
    }
    public void AddtoCount()
    {
        currentCount += 1;
        A10D1AudioSystem.instance.Correct();
        CheckIfFinished();
    }
    public void CheckIfFinished()
    {
        // Uses ==, so the game finishes on the exact drop that makes the count equal the question
        // count.
        if(currentCount == questions.Count)
        {
            GameControl.instance.FinishGame(false);
        }
    }
    public void RegulateChild()
    {
        int currentActiveDroppers = questionOrganizer.GetComponentsInChildren<M2A1G3_Dropper>().Length;
        int currentActiveDraggers = answerOrganizer.GetComponentsInChildren<M2A1G3_Dragger>().Length;

        if(currentActiveDroppers < questions.Count)
        {
            // Example: 3 droppers and 5 questions instantiate 2 more droppers under
            // questionOrganizer.
            for(int i = currentActiveDroppers; i < questions.Count; i++)
            {
                Instantiate(goDropper,questionOrganizer);
            }
        }
        else if(currentActiveDroppers > questions.Count)
        {
            for(int i = currentActiveDroppers; i > questions.Count; i--)
            {
                // Removes droppers from the end of the child list, one per surplus entry.
                Destroy( questionOrganizer.GetComponentsInChildren<M2A1G3_Dropper>()[i-1].gameObject );
            }
        }

        
        if(currentActiveDraggers < questions.Count)
        {
            for(int i = currentActiveDraggers; i < questions.Count; i++)
            {
                Instantiate(goDragger,answerOrganizer);
            }
        }
        else if(currentActiveDraggers > questions.Count)
        {
            for(int i = currentActiveDraggers; i > questions.Count; i--)
            {
                Destroy( answerOrganizer.GetComponentsInChildren<M2A1G3_Dragger>()[i-1].gameObject );
            }
        }
    }
}
