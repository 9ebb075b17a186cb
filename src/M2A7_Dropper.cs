/*
 * Implements a picture slot. SetupThis shows the question sprite and keeps its answer object, and
 * OnDrop checks whether the dropped label carries that same object. A match marks the label
 * answered, types the answer into the slot letter by letter, plays the slot's Correct animation
 * and reports to the manager. Otherwise the manager plays the wrong feedback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class M2A7_Dropper : MonoBehaviour, IDropHandler
{
    public Image thisImg;
    public Text thisTxt;

    private M2A7_AnswerClass thisAnswer;

    private Animator thisAnim;
    public void SetupThis(M2A7_QuestionClass receivedQ)
    {
        thisAnim = GetComponent<Animator>();
        thisImg.sprite = receivedQ.questionSprite;
        thisAnswer = receivedQ.answer;
    }

    public void OnDrop(PointerEventData data)
    {
        if(data.pointerDrag.GetComponent<M2A7_Dragger>())
        {
            M2A7_Dragger dragger = data.pointerDrag.GetComponent<M2A7_Dragger>();
            // Compares object references, so only the label set up from this question's own answer
            // object matches, even if two answers share the same text.
            if(dragger.thisAnswer == thisAnswer)
            {
                dragger.isAnswered = true;
                StartCoroutine(WriteDown());
                M2A7_QuestionManager.instance.Correct();
                thisAnim.SetTrigger("Correct");
                
            }
            else
            {
                M2A7_QuestionManager.instance.Wrong();
            }
        }
    }
    private IEnumerator WriteDown()
    {
        // Appends one character every 0.05 seconds of scaled time; a 6-letter answer takes about
        // 0.3 seconds.
        for (int i = 0; i < thisAnswer.answer.Length; i++)
        {
            thisTxt.text += thisAnswer.answer[i].ToString();
            yield return new WaitForSeconds(0.05f);
        }
    }
}
