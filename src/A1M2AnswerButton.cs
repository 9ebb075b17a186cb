/*
 * One answer button of a quiz. SetupThis binds the button to an answer and caches components and
 * the click listener only once, so the same button can be reused. A click reports right or wrong
 * to A1M2QuestionManager and then disables the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class A1M2AnswerButton : MonoBehaviour
{
    Button thisBtn;
    Text thisTxt;
    A1M2AnswerClass thisAnswer;

    public void SetupThis(A1M2AnswerClass answer)
    {
        thisAnswer = answer;
        
        if (!thisBtn)
        {
            thisBtn = GetComponent<Button>();
            thisBtn.onClick.AddListener(TestAnswer);
        }

        if (!thisTxt)
        {
            thisTxt = GetComponentInChildren<Text>();
        }

        thisBtn.interactable = true;
        thisTxt.text = thisAnswer.answerString;


    }

    public void TestAnswer()
    {
        if (thisAnswer.isCorrect)
        {
            A1M2QuestionManager.instance.CorrectAnswer();
        }
        else
        {
            A1M2QuestionManager.instance.WrongAnswer();
        }

        thisBtn.interactable = false;
    }
}
