/*
 * An image answer button. The click listener is attached once, by whichever of Awake or SetupThis
 * runs first. SetupThis re-enables the button and loads the answer's sprite and correctness, and a
 * click reports right or wrong to the question manager.
 */
using UnityEngine;
using UnityEngine.UI;
public class ImgA_AnswerBtn : MonoBehaviour
{
    Button thisBtn;
    bool isCorrect = false;

    public void Awake()
    {

        if (!thisBtn)
        {
            thisBtn = this.GetComponent<Button>();
            thisBtn.onClick.AddListener(OnClick);
        }
    }
    
    public void SetupThis(ImgA_AnswerClass ans)
    {
        if (!thisBtn)
        {
            thisBtn = this.GetComponent<Button>();
            thisBtn.onClick.AddListener(OnClick);
        }
        thisBtn.interactable = true;
        thisBtn.image.sprite = ans.spr;
        isCorrect = ans.isCorrect;
    }
    public void OnClick()
    {
        // Disabling the button until the next SetupThis keeps one answer from being reported
        // twice.
        thisBtn.interactable = false;
        if (isCorrect)
        {
            ImgA_QuestionManager.instance.RightAnswer();

        }
        else
        {
            ImgA_QuestionManager.instance.WrongAnswer();
        }
    }
}
