/*
 * A board button that identifies one question by category id and question id. On click it sends
 * those ids and itself to the question manager, advances the step manager, and disables itself so
 * each question can be picked only once. ReturnResult then colors the button green for a right
 * answer or red for a wrong one.
 */
using UnityEngine;
using UnityEngine.UI;

public class JPB_QuestionButtonBehaviour : MonoBehaviour
{
    private Button thisBtn;

    public int categoryId = 0;
    public int questionId = 0;

    private void Awake()
    {
        thisBtn = GetComponent<Button>();
        thisBtn.onClick.AddListener(Clicked);
    }

    public void Clicked()
    {
        JPB_QuestionManager.instance.ReceiveQuestion(questionId, categoryId, this);
        JPB_StepsManager.instance.NextStep();

        thisBtn.interactable = false;
    }

    public void ReturnResult(bool correct)
    {
        if (correct)
            GetComponent<Image>().color = Color.green;
        else
            GetComponent<Image>().color = Color.red;
    }
    

}
