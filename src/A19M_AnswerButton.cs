/*
 * Binds a UI button to one answer, shows its text, and on click tells the question manager whether
 * that answer is correct.
 */
using UnityEngine;
using UnityEngine.UI;

public class A19M_AnswerButton : MonoBehaviour
{
    private Button thisBtn;
    private Text btnTxt;

    A19M_AnswerClass thisAnswer;

    //Setup this Button
    public void SetupThis(A19M_AnswerClass aC)
    {
        // References are fetched lazily, and the click listener is added only on the first setup.
        // A reused button therefore never stacks listeners.
        if (!btnTxt)
        {
            btnTxt = GetComponentInChildren<Text>();
        }

        if (!thisBtn)
        {
            thisBtn = GetComponent<Button>();
            thisBtn.onClick.AddListener(TestAnswer);
        }

        thisAnswer = aC;
        btnTxt.text = aC.answerString;
    }

    public void TestAnswer()
    {
        if (thisAnswer.isCorrect)
            A19M_Questionmanager.instance.CorrectAnswer();
        else
            A19M_Questionmanager.instance.WrongAnswer();


    }

}
