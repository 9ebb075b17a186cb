/*
 * Implements a drop target that shows a question and accepts answer chips. Setup copies the
 * question text and its list of accepted answers. OnDrop compares the dropped chip's string with
 * each accepted answer. On a match it marks the chip answered, blanks its label, puts the answer
 * in front of the question text, shows the green tick and tells the question manager to count it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class M2A1G3_Dropper : MonoBehaviour, IDropHandler
{
    public List<M2A1G3_AnswerClass> correctAnswer = new List<M2A1G3_AnswerClass>();
    public string thisQuestion;
    private Text thisText;
    public GameObject greenTick;

    private void Awake()
    {
        thisText = GetComponentInChildren<Text>();
    }

    public void Setup(M2A1G3_QuestionClass thisQ)
    {
        thisQuestion = thisQ.questionString;
        correctAnswer = thisQ.thisAnswer;
        // The Text is looked up here as well in case Setup is called before Awake has cached it.
        if(!thisText)
            thisText = GetComponentInChildren<Text>();
        thisText.text = thisQuestion;
    }
    

    public void OnDrop(PointerEventData data)
    {
        // Chips already marked answered are ignored, so a placed chip can't be scored again.
        if (data.pointerDrag.GetComponent<M2A1G3_Dragger>() && !data.pointerDrag.GetComponent<M2A1G3_Dragger>().isAnswered)
        {
            M2A1G3_Dragger thisDragger = data.pointerDrag.GetComponent<M2A1G3_Dragger>();
            for (int i = 0; i < correctAnswer.Count; i++)
            {
                // Matching is exact, case-sensitive string equality against every accepted answer.
                if (thisDragger.thisAnswer.answerStr == correctAnswer[i].answerStr)
                {
                    Debug.Log("Correct!");
                    thisDragger.isAnswered = true;
                    thisDragger.thisTxt.text = "";
                    thisText.text = thisDragger.thisAnswer.answerStr + " " + thisQuestion;
                    greenTick.SetActive(true);
                    M2A1G3_QuestionManager.instance.AddtoCount();

                }
                else
                {
                    Debug.Log(thisDragger.thisAnswer.answerStr + " Not = " + correctAnswer[i].answerStr);
                }
            }
            // The wrong sound plays only when no entry in the list matched.
            if (!thisDragger.isAnswered)
            {
                A10D1AudioSystem.instance.Wrong();
            }
        }
        
    }
}
