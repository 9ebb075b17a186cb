/*
 * Ties an answer entry to a button. SetupButton stores the entry and shows its text, and the click
 * listener added in Awake reports the stored correctness to the question manager. SetupButton must
 * run before any click, because TestAnswer reads the stored entry.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class A10D1AnswerClass
{
    public string answer;
    public bool isCorrect;
}

public class A10D1AnswerButton : MonoBehaviour
{
    private Button thisBtn;
    private Text thisTxt;

    private A10D1AnswerClass thisAnswer;

    private void Awake()
    {
        thisBtn = GetComponent<Button>();
        thisBtn.onClick.AddListener(TestAnswer);
    }

    public void TestAnswer()
    {
        if(thisAnswer.isCorrect)
        {
            A10D1QuestionManager.instance.CorrectAnswer();
        }
        else
        {
            A10D1QuestionManager.instance.WrongAnswer();
        }
    }

    public void SetupButton(A10D1AnswerClass receiveAnswer)
    {
        thisTxt = GetComponentInChildren<Text>(true);
        thisAnswer = receiveAnswer;

        thisTxt.text = thisAnswer.answer;
    }
}
