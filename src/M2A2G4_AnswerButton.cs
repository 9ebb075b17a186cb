/*
 * Binds a button to one answer. SetupThis sets its label, adds the click listener on first use and
 * enables the button. A click reports right or wrong to the question manager, then disables the
 * button so it can't be pressed again for that question.
 */
using UnityEngine;
using UnityEngine.UI;

public class M2A2G4_AnswerButton : MonoBehaviour
{
    M2A2G4_AnswerClass thisAnswer;
    Text btnTxt;
    Button thisBtn;

    public void Awake()
    {
        btnTxt = GetComponentInChildren<Text>();
    }
    public void SetupThis(M2A2G4_AnswerClass rAnswer)
    {
        thisAnswer = rAnswer;
        if(!btnTxt)
            btnTxt = GetComponentInChildren<Text>();
        btnTxt.text = thisAnswer.answerStr;

        // The listener is added only when the Button is first cached, so repeated SetupThis calls
        // don't stack listeners.
        if(!thisBtn)
        {
            thisBtn = GetComponent<Button>();
            thisBtn.onClick.AddListener(TestAnswer);
        }

        thisBtn.interactable = true;
    }
    public void TestAnswer()
    {
        if(thisAnswer.isCorrect)
        {
            M2A2G4_Questionmanager.instance.CorrectAnswer();
        }
        else
        {
            M2A2G4_Questionmanager.instance.WrongAnswer();
        }
        thisBtn.interactable = false;
    }
}
