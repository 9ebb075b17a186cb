/*
 * Runs a sentence-ordering game. Awake splits every question string on '%' into numbered
 * fragments, hands the current question to the drop target and spawns one answer prefab per
 * fragment in shuffled order. When the drop target reports the sentence complete, NextQuestion
 * plays feedback and either sets up the next question or finishes the game.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class UntangleQuestion
{
    [System.Serializable]
    public class UntangleAnswer
    {
        public string answer;
        /// <summary>
        /// Position of the fragment in the original sentence; the drop target accepts fragments in
        /// increasing order, starting at 0.
        /// </summary>
        public int order;
        public UntangleAnswer(string a, int o)
        {
            answer = a;
            order = o;
        }
    }
    public string questionStr;
    public List<UntangleAnswer> answers = new List<UntangleAnswer>();
}
public class UntangleManager : MonoBehaviour
{
    public List<UntangleQuestion> questions = new List<UntangleQuestion>();

    public static UntangleManager instance;
    public int gameMode = 0;
    public UntangleDrop dropTrans;
    public Transform answerOrganizer;
    public GameObject answerPrefab;
    public Animator anim;
    private int currentIndex;
    private void Awake()
    {
        instance = this;
        BreakupAnswer();
        SetupQuestion();
        GameControl.instance.StartedGame();
    }
    public void BreakupAnswer()
    {
        for(int i = 0; i < questions.Count;i++)
        {
            // Example: "I%like%cats" becomes "I" (0), "like" (1), "cats" (2); any spaces around a
            // '%' stay inside the fragments.
            string[] arraySplit = questions[i].questionStr.Split('%');
            for (int j = 0; j < arraySplit.Length; j++)
            {
                // Fragments are appended after any answers already in the list.
                questions[i].answers.Add(new UntangleQuestion.UntangleAnswer(arraySplit[j],j));
            }
        }
    }
    public void OrganizeAnswer()
    {
        List<int> remaining = new List<int>();
        for(int i = 0; i < questions[currentIndex].answers.Count;i++)
        {
            remaining.Add(i);
        }
        // The previous question's fragment objects are removed before the new ones are spawned.
        if(answerOrganizer.childCount > 0)
        {
            RemoveAnswers();
        }
        for (int i = 0; i < questions[currentIndex].answers.Count;i++)
        {
            int randomIndex = Random.Range(0, remaining.Count);
            int chosen = remaining[randomIndex];
            GameObject a = Instantiate(answerPrefab, answerOrganizer, false);
            a.GetComponent<UntangleDrag>().SetupAnswer(questions[currentIndex].answers[chosen], gameMode);
            remaining.RemoveAt(randomIndex);

        }
    }
    public void SetupQuestion()
    {
        dropTrans.ReceiveQuestion(questions[currentIndex]);
        OrganizeAnswer();
    }
    public void RemoveAnswers()
    {
        int childs = answerOrganizer.childCount;
        for(int i = 0; i < childs; i++)
        {
            // Destroy is deferred to the end of the frame, so the array fetched here keeps its
            // length while the loop runs.
            Destroy(answerOrganizer.GetComponentsInChildren<UntangleDrag>()[i].gameObject);
        }
    }
    public void NextQuestion()
    {
        anim.SetTrigger("Correct");
        A10D1AudioSystem.instance.Correct();
        currentIndex += 1;
        // Example: with 2 questions, completing the second makes currentIndex 2 and finishes the
        // game.
        if(currentIndex == questions.Count)
        {
            GameControl.instance.FinishGame(false);
        }
        else
        {
            SetupQuestion();
        }
    }
}
