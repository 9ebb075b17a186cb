/*
 * A drop target that accepts a dragged LGB_AnswerDragger only when the order values match and it
 * is not yet answered. It then moves the answer's text under txtTransform, marks it answered and
 * asks the LGB question manager to check answers; any other drop plays sound 2.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class LGB_QuestionDropper : MonoBehaviour, IDropHandler
{
    public int order = 0;

    public Transform txtTransform;

    public void OnDrop(PointerEventData data)
    {
        if (order == data.pointerDrag.GetComponent<LGB_AnswerDragger>().order && !data.pointerDrag.GetComponent<LGB_AnswerDragger>().isAnswered)
        {
            LGB_SoundPlayer.instance.PlaySfx(0);

            data.pointerDrag.GetComponent<LGB_AnswerDragger>().ttTransform.parent = txtTransform;
            data.pointerDrag.GetComponent<LGB_AnswerDragger>().isAnswered = true;
            LGB_QuestionManager.instance.CheckAnswers(true);
        }
        else
        {
            LGB_SoundPlayer.instance.PlaySfx(2);
        }
    }
}
