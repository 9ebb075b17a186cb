/*
 * Wires its Button so that a click asks the shared question manager to reveal the answers and
 * score the quiz.
 */
using UnityEngine;
using UnityEngine.UI;

public class QFP_EndButton : MonoBehaviour
{
    private Button thisBtn;
    void Awake()
    {
        thisBtn = GetComponent<Button>();
        thisBtn.onClick.AddListener(HandleClick);
    }

    void HandleClick()
    {
        QFP_QuestionManager.instance.RevealAnswers();
    }
}
