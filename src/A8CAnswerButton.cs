/*
 * One answer button in a matching round. It shows an answer as a colour or a sprite and passes
 * clicks to A8CQuestionManager along with the question index it was given. It then plays whichever
 * Correct or Wrong animation the manager picks.
 */
using UnityEngine;
using UnityEngine.UI;

public class A8CAnswerButton : MonoBehaviour
{

    public bool isTesting;

    private Image thisImage;
    private Button thisBtn;
    private A8CAnswerClass thisAnswer;

    private Animator anim;

    private int thisIndex;

    private void Awake()
    {
        anim = GetComponent<Animator>();
        thisBtn = GetComponent<Button>();
        thisImage = GetComponent<Image>();
        thisBtn.onClick.AddListener(TestAnswer);
    }

    public void TestAnswer()
    {
        A8CQuestionManager.instance.TestIfCorrect(thisIndex, this.gameObject);
    }

    public void Correct()
    {
        anim.SetTrigger("Correct");
        thisBtn.interactable = false;
    }

    public void Wrong()
    {
        anim.SetTrigger("Wrong");
    }

    /// <summary>
    /// A8CQuestionManager.SetupButtons calls this, possibly before this object's Awake has run, so
    /// the Image is fetched again here. index is the question whose answer this button shows, and a
    /// click reports it back for comparison.
    /// </summary>
    public void SetupThis(A8CAnswerClass receive, int index)
    {
        thisAnswer = receive;
        thisIndex = index;
        thisImage = GetComponent<Image>();
        if (isTesting)
        {
            thisImage.color = thisAnswer.color;
        }
        else
        {
            thisImage.sprite = thisAnswer.image;
        }

    }

}
[System.Serializable]
public class A8CAnswerClass
{
    public Sprite image;
    public Color color;
}
