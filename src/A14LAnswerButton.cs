/*
 * Answer button for the step game. SetupThis shows the answer text and adds a click listener that
 * tells A14LQuestionManager whether the answer is correct.
 */
using UnityEngine;
using UnityEngine.UI;

public class A14LAnswerButton : MonoBehaviour
{

    private Button thisBtn;
    private Text thisTxt;

    private A14LAnswerClass thisAnswer;

    public void SetupThis(A14LAnswerClass receivedAnswer)
    {
        thisAnswer = receivedAnswer;
        thisTxt = GetComponentInChildren<Text>();
        thisBtn = GetComponent<Button>();
        thisTxt.text = receivedAnswer.answerString;
        // A listener is added on each SetupThis call, and earlier listeners are not removed here.
        thisBtn.onClick.AddListener(ResolveClick);
    }

    public void ResolveClick()
    {
        if (thisAnswer.isCorrect)
        {
            A14LQuestionManager.instance.Correct();
        }
        else
        {
            A14LQuestionManager.instance.Wrong();
        }
    }
}
