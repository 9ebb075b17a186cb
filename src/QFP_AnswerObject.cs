/*
 * One selectable answer button inside a question card. A click reports its answer and list index
 * to the owning QFP_QuestionObject, which then highlights this button through Picked and clears
 * its siblings through Unpick.
 */
using UnityEngine;
using UnityEngine.UI;

public class QFP_AnswerObject : MonoBehaviour
{
    public Image blueImage;
    private Button thisBtn;
    private Text thisText;
    private QFP_Answer thisAnswer;
    private Animator anim;
    private QFP_QuestionObject father;
    private Color startingColor;

    private int id = 0;

    void Awake()
    {
        // The highlight color set on blueImage is stored and then cleared, so only Picked shows it
        // again.
        startingColor = blueImage.color;
        thisBtn = GetComponent<Button>();
        thisText = GetComponentInChildren<Text>();
        anim = GetComponent<Animator>();
        thisBtn.onClick.AddListener(HandleClick);
        blueImage.color = Color.clear;
    }

    public void SetupThis(int rId, QFP_Answer a, QFP_QuestionObject f)
    {
        id = rId;
        thisAnswer = a;
        thisText.text = thisAnswer.answer;
        father = f;
    }

    public void ShowIfWrong()
    {
        // Disables this button whether or not its answer is right, which locks the choice once the
        // answers are revealed.
        thisBtn.interactable = false;
    }

    public void HandleClick()
    {
        father.ReceiveAnswer(thisAnswer, id);
    }

    public void Picked()
    {
        blueImage.color = startingColor;
    }

    public void Unpick()
    {
        blueImage.color = Color.clear;
    }
    
    
}
