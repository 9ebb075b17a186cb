/*
 * Binds one UI button to an answer of the picture quiz. SetupThis shows the answer text and
 * re-enables the button, and a click disables it and tells A10GQuestionManager whether the answer
 * was correct.
 */
using UnityEngine;
using UnityEngine.UI;

public class A10GAnswerButton : MonoBehaviour
{
    private UnityEngine.UI.Button thisBtn;
    private UnityEngine.UI.Text thisTxt;

    private A10GAnswerClass thisAnswer;
    private void Awake()
    {
        thisTxt = GetComponentInChildren<UnityEngine.UI.Text>();
        thisBtn = GetComponent<UnityEngine.UI.Button>();
        // The listener is added only here, so repeated SetupThis calls do not add more handlers.
        thisBtn.onClick.AddListener(TestAnswer);
    }

    public void SetupThis(A10GAnswerClass rAnswer)
    {
        // Components are fetched here if Awake has not set them yet.
        if (!thisBtn)
        {
            thisBtn = GetComponent<Button>();
        }
        thisBtn.interactable = true;
        thisAnswer = rAnswer;
        if (!thisTxt)
        {
            thisTxt = GetComponentInChildren<Text>();
        }
        thisTxt.text = thisAnswer.answer;
    }

    public void TestAnswer()
    {
        // Disabling the button stops the same answer from being reported twice; SetupThis enables
        // it again.
        thisBtn.interactable = false;
        if (thisAnswer.isCorrect)
        {
            A10GQuestionManager.instance.CorrectAnswer();
        }
        else
        {
            A10GQuestionManager.instance.WrongAnswer();
        }
    }
}
