/*
 * One of a fixed set of answer buttons reused across questions. Setup re-enables it with new text,
 * and a click sends its answer to the RWA_QuestionManager singleton and disables the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class RWA_AnswerObject : MonoBehaviour
{
    private Button thisBtn;
    private Text answerText;
    private RWA_AnswerClass thisAnswer;
    void Awake()
    {
        thisBtn = GetComponent<Button>();
        thisBtn.onClick.AddListener(TransmitAnswer);
        answerText = GetComponentInChildren<Text>();
    }

    public void Setup(RWA_AnswerClass a)
    {
        thisBtn.interactable = true;
        thisAnswer = a;
        answerText.text = thisAnswer.answer;
    }

    public void TransmitAnswer()
    {
        RWA_QuestionManager.instance.ReceiveAnswer(thisAnswer);
        thisBtn.interactable = false;
    }

    public void Shutup()
    {
        thisBtn.interactable = false;
    }
}
