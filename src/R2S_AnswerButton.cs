/*
 * An answer button that tells the R2S_QuestionManager singleton whether its answer is correct,
 * then disables itself so the same choice can't be picked again.
 */
using UnityEngine;
using UnityEngine.UI;

public class R2S_AnswerButton : MonoBehaviour
{
    private Text thisText;
    private Button thisBtn;
    private R2S_AnswerClass thisAnswer;
    
    
    public void OnClick()
    {
        if (thisAnswer.isCorrect)
        {
            R2S_QuestionManager.instance.CorrectAnswer();
        } else
        {
            R2S_QuestionManager.instance.WrongAnswer();
        }
        thisBtn.interactable = false;
    }

    public void Setup(R2S_AnswerClass rAnswer)
    {
        // The listener is added only on the first Setup, so reusing the button across questions
        // never stacks duplicate click handlers.
        if (!thisBtn)
        {
            thisBtn = GetComponent<Button>();
            thisBtn.onClick.AddListener(OnClick);
        }
        thisText = GetComponentInChildren<Text>();
        thisText.text = rAnswer.answerTxt;
        thisAnswer = rAnswer;
        thisBtn.interactable = true;
    }
}
