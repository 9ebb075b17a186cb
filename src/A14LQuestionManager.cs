/*
 * Shows one question at a time from the serialized list, fills its text and image, and creates one
 * answer button per answer under answerOrganizer. Correct and Wrong both play a sound and an
 * animation and turn off interaction. Two seconds later the panel hides, the answer buttons are
 * destroyed, and A14LGameManager is told to go up on a right answer or down on a wrong one.
 * ShowQuestion and HideQuestion pair each animator trigger with the matching CanvasGroup
 * interaction state. The static instance is set in Awake so other components can reach it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class A14LQuestionManager : MonoBehaviour
{
    public List<A14LQuestionClass> questions = new List<A14LQuestionClass>();

    private int currentIndex = 0;

    public static A14LQuestionManager instance;
    public Text questionTxt;
    public Image questionImg;
    public GameObject answerPrefab;
    public Transform answerOrganizer;
    public Animator anim;
    public CanvasGroup questionGroup;

    void Awake()
    {
        instance = this;

        GameControl.instance.StartedGame();
    }

    public void SetupQuestion(int receivedIndex)
    {
        // ConstructText and SetupAnswers both read currentIndex, so it must be set first. An index
        // outside the list throws when the list is indexed.
        currentIndex = receivedIndex;

        // Cleared first because ConstructText only appends.
        questionTxt.text = "";

        ConstructText();

        questionImg.sprite = questions[currentIndex].questionImage;

        SetupAnswers();
    }

    public void ConstructText()
    {
        string chunk = questions[currentIndex].questionName;

        for (int i = 0; i < chunk.Length; i++)
        {
            // Each '*' becomes a line break. For example, "Which*animal?" is shown on two lines.
            if (chunk[i] == '*')
            {
                questionTxt.text += "\n";
            }
            else
            {
                questionTxt.text += chunk[i].ToString();
            }
        }
    }

    public void SetupAnswers()
    {
        for (int i = 0; i < questions[currentIndex].answers.Count; i++)
        {
            // Buttons build up under answerOrganizer until CleanUp removes them, so calling this
            // twice for one question doubles the buttons.
            GameObject go = Instantiate(answerPrefab, answerOrganizer, false);

            A14LAnswerButton ab = go.GetComponent<A14LAnswerButton>();

            ab.SetupThis(questions[currentIndex].answers[i]);
        }


    }

    public void ShowQuestion()
    {
        anim.SetTrigger("ShowQuestion");

        questionGroup.interactable = true;
        questionGroup.blocksRaycasts = true;
    }

    public void HideQuestion()
    {
        anim.SetTrigger("HideQuestion");

        questionGroup.interactable = false;
        questionGroup.blocksRaycasts = false;
    }

    public void CleanUp()
    {
        // Destroy is deferred to the end of the frame, so childCount and the array of child
        // Buttons stay the same size while this loop runs.
        for (int i = 0; i < answerOrganizer.childCount; i++)
        {
            Destroy(answerOrganizer.GetComponentsInChildren<Button>()[i].gameObject);
        }
    }

    public void Correct()
    {
        A10D1AudioSystem.instance.Correct();

        anim.SetTrigger("Correct");

        // Only interactable is cleared here. blocksRaycasts stays true until HideQuestion runs.
        questionGroup.interactable = false;

        StartCoroutine(WaitToSend(true));
    }

    public void Wrong()
    {
        A10D1AudioSystem.instance.Wrong();

        anim.SetTrigger("Wrong");

        questionGroup.interactable = false;

        StartCoroutine(WaitToSend(false));
    }

    private IEnumerator WaitToSend(bool positive)
    {
        // The two-second wait lets the Correct or Wrong animation play before the panel hides and
        // the result is passed on.
        yield return new WaitForSeconds(2f);

        anim.SetTrigger("HideQuestion");

        CleanUp();

        if (positive)
            A14LGameManager.instance.GoUp();
        else
            A14LGameManager.instance.GoDown();

    }

    public bool CanFinish(int i)
    {
        // True only when i equals the number of questions, one past the last index. For example,
        // with 5 questions, CanFinish(5) is true and CanFinish(4) is false.
        if (i == questions.Count)
            return true;
        else
            return false;
    }

}
