/*
 * Runs a fill-in-the-blank round. Each question's sentence is laid out word by word across A9GDrop
 * slots, and its answers are shuffled onto A9GDrag items. Every accepted drop calls CorrectAnswer.
 * Two of them complete a question, fire the Correct trigger and, after one second, either load the
 * next sentence or report the finished game to GameControl.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class A9GQuestionManager : MonoBehaviour
{

    public Transform questionOrganizer;
    public Transform answerOrganizer;
    public List<A9GDrop> droppers = new List<A9GDrop>();
    public List<A9GQuestionClass> questions = new List<A9GQuestionClass>();
    public int answeredCount = 0;
    public static A9GQuestionManager instance;
    private int currentIndex = 0;
    private Animator anim;
    private void Awake()
    {
        instance = this;
        anim = GetComponent<Animator>();
        for (int i = 0; i < questionOrganizer.childCount; i++)
        {
            // This assumes each child of questionOrganizer yields one A9GDrop, in child order.
            droppers.Add(questionOrganizer.GetComponentsInChildren<A9GDrop>()[i]);
        }
        SetupQuestions();
        GameControl.instance.StartedGame();
    }

    public void SetupQuestions()
    {
        List<string> stringOrgToSetup = new List<string>();
        stringOrgToSetup.AddRange(questions[currentIndex].question.Split(' '));
        int indexes = 0;
        for (int i = 0; i < droppers.Count; i++)
        {
            if (i < stringOrgToSetup.Count)
            {
                if(!droppers[i].isActiveAndEnabled){
                    droppers[i].gameObject.SetActive(true);
                }
                if (stringOrgToSetup[i].Contains("_"))
                {
                    droppers[i].SetupThis(stringOrgToSetup[i], indexes);
                    indexes++;
                }
                else
                {
                    droppers[i].SetupThis(stringOrgToSetup[i]);
                }
            }
            else
            {
                droppers[i].gameObject.SetActive(false);
            }
        }
        SetupAnswer();
    }

    public void SetupAnswer()
    {
        List<int> organizer = new List<int>();
        for (int i = 0; i < questions[currentIndex].answers.Count; i++)
        {
            organizer.Add(i);
        }

        for (int i = 0; i < questions[currentIndex].answers.Count; i++)
        {
            int randomIndex = Random.Range(0, organizer.Count);
            int pointer = organizer[randomIndex];
            // This needs at least as many A9GDrag children as the question has answers.
            answerOrganizer.GetComponentsInChildren<A9GDrag>()[i].SetupThis(questions[currentIndex].answers[pointer]);
            organizer.RemoveAt(randomIndex);
        }
    }

    public void CorrectAnswer()
    {
        answeredCount++;
        A9GAudioSystem.instance.PlayCorrect();
        if (answeredCount == 2)
        {
            Debug.Log("Next question bitch");
            answeredCount = 0;
            anim.SetTrigger("Correct");
            // WaitToNext reads currentIndex only after its one-second wait, so it already sees the
            // incremented value.
            StartCoroutine(WaitToNext());
            currentIndex++;
        }
        else
        {
            Debug.Log("Correct");
        }
    }

    IEnumerator WaitToNext()
    {
        yield return new WaitForSecondsRealtime(1f);
        if (currentIndex < questions.Count)
        {
            SetupQuestions();
        }
        else
        {
            GameControl.instance.FinishGame(false);
        }
    }
}
