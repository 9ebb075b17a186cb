/*
 * Builds the matching activity in Awake. SetupQuestion spawns one drop target per question in
 * random order and sums all answer counts into totalAnswers. SetupAnswer then spawns one draggable
 * per answer in random order, each tagged with its question's index. SetupQuestion must run first
 * because SetupAnswer branches on totalAnswers. CorrectAnswer finishes the game through
 * GameControl once every answer is placed.
 */
using System.Collections.Generic;
using UnityEngine;

public class RQNA_Manager : MonoBehaviour
{
    public static RQNA_Manager instance;
    public List<RQNA_QuestionClass> questions = new List<RQNA_QuestionClass>();
    public GameObject answerPrefab;
    public GameObject questionPrefab;
    public Transform answerPanel;
    public Transform questionPanel;
    public int answered = 0;
    int totalAnswers = 0;

    public void Awake()
    {
        instance = this;
        answerPanel = GameObject.Find("AnswerPanel").transform;
        questionPanel = GameObject.Find("QuestionPanel").transform;
        SetupQuestion();
        SetupAnswer();
        GameControl.instance.StartedGame();
    }

    public void SetupQuestion()
    {
        // Shuffles by drawing without replacement. Example with 3 questions: auxiliar starts as
        // [0,1,2]; if Random.Range returns 1, question 1 spawns first and [0,2] remains.
        List<int> auxiliar = new List<int>();

        for (int i = 0; i < questions.Count; i++)
        {
            auxiliar.Add(i);
        }
        for (int i = 0; i < questions.Count; i++)
        {
            int temp = Random.Range(0, auxiliar.Count);
            int indx = auxiliar[temp];
            var question = Instantiate(questionPrefab, questionPanel, false);
            RQNA_Dropper dropper = question.GetComponent<RQNA_Dropper>();
            dropper.Setup(questions[indx].questionStr, indx, questions[indx].answer.Count);
            totalAnswers += questions[indx].answer.Count;
            auxiliar.RemoveAt(temp);
        }
    }

    public void SetupAnswer()
    {
        List<int> auxiliar = new List<int>();
        // In the else branch only answer[0] of each question is spawned, so every question needs
        // at least one answer there.
        if (totalAnswers > questions.Count)
        {
            List<List<int>> dataSortFilter = new List<List<int>>();
            for (int i = 0; i < questions.Count; i++)
            {
                List<int> auxiliarOfList = new List<int>();
                dataSortFilter.Add(auxiliarOfList);
                for (int j = 0; j < questions[i].answer.Count; j++)
                {
                    dataSortFilter[i].Add(j);
                }
            }
            List<int> mainListFilter = new List<int>();
            for (int i = 0; i < dataSortFilter.Count; i++)
            {
                mainListFilter.Add(i);
            }
            // Two-level draw: first a random question that still has answers, then a random
            // remaining answer of that question. A question leaves mainListFilter when its list
            // empties. Example: answer counts [2,1] give totalAnswers 3, and three draws use every
            // answer once.
            for (int i = 0; i < totalAnswers; i++)
            {
                int temp = Random.Range(0, mainListFilter.Count);
                int indx = mainListFilter[temp];

                List<int> listSortAux = dataSortFilter[indx];

                int tempAux = Random.Range(0, listSortAux.Count);
                int indxAux = listSortAux[tempAux];
                var answer = Instantiate(answerPrefab, answerPanel, false);
                RQNA_Dragger dragger = answer.GetComponent<RQNA_Dragger>();
                dragger.Setup(questions[indx].answer[indxAux], indx);
                dataSortFilter[indx].RemoveAt(tempAux);
                Debug.Log("Spawned " + indxAux + " answer from group " + indx);
                if (dataSortFilter[indx].Count == 0)
                {
                    mainListFilter.RemoveAt(temp);
                }
            }
        }
        else
        {
            for (int i = 0; i < questions.Count; i++)
            {
                auxiliar.Add(i);
            }
            for (int i = 0; i < questions.Count; i++)
            {
                int temp = Random.Range(0, auxiliar.Count);
                int indx = auxiliar[temp];
                var answer = Instantiate(answerPrefab, answerPanel, false);
                RQNA_Dragger dragger = answer.GetComponent<RQNA_Dragger>();
                dragger.Setup(questions[indx].answer[0], indx);
                auxiliar.RemoveAt(temp);
            }
        }
    }

    public void CorrectAnswer()
    {
        answered++;
        // Each accepted drop adds one, so the game finishes once answered reaches totalAnswers.
        if (answered == totalAnswers)
        {
            GameControl.instance.FinishGame(false);
        }
    }

}
