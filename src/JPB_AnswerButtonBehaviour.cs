/*
 * An answer button. On click it passes its own id and the question button it belongs to to the
 * question manager for checking. Both values must be assigned beforehand.
 */
using UnityEngine;
using UnityEngine.UI;

public class JPB_AnswerButtonBehaviour : MonoBehaviour
{
    private Button thisBtn;
    public JPB_QuestionButtonBehaviour qBBParent;

    public int thisBtnId;

    private void Awake()
    {
        thisBtn = GetComponent<Button>();
        thisBtn.onClick.AddListener(DoClick);

    }

    private void DoClick()
    {
        JPB_QuestionManager.instance.CheckAnswer(thisBtnId, qBBParent);
    }



}
