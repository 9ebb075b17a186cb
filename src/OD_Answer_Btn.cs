/*
 * Binds one answer button to an OD_Answer_Class. Setup shows the answer text and re-enables the
 * button. A click reports right or wrong to OD_Question_Manager.instance and then disables the
 * button.
 */
using UnityEngine;
using UnityEngine.UI;

public class OD_Answer_Btn : MonoBehaviour
{
    private Button thisBtn;
    private Text btnText;
    private OD_Answer_Class thisClass;

    private void Awake()
    {
        if (!thisBtn)
        {
            thisBtn = GetComponent<Button>();
            thisBtn.onClick.AddListener(Answer);
        }
        btnText = GetComponentInChildren<Text>();
    }


    public void Answer()
    {
        if (thisClass.isCorrect)
        {
            OD_Question_Manager.instance.CorrectAnswer();
        }
        else
        {
            OD_Question_Manager.instance.WrongAnswer();
        }
        thisBtn.interactable = false;
    }

    public void Setup(OD_Answer_Class ans)
    {
        thisClass = ans;
        // Setup can run before Awake, so it fetches the components itself. The thisBtn check means
        // Answer is added as a listener only once.
        if (!btnText)
        {
            btnText = GetComponentInChildren<Text>();
        }
        if (!thisBtn)
        {
            thisBtn = GetComponent<Button>();
            thisBtn.onClick.AddListener(Answer);
        }
        btnText.text = thisClass.answerTxt;
        thisBtn.interactable = true;
    }
}
