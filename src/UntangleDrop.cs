/*
 * Builds the answer sentence in order. ReceiveQuestion resets the expected order to 0 and clears
 * the text. A fragment placed by click (TestAnswer) or by drop (OnDrop) is accepted only if its
 * order equals currentIndex. An accepted fragment advances currentIndex and is typed into the Text
 * one character at a time. Once all fragments are placed, the manager is told to move on after two
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UntangleDrop : MonoBehaviour, IDropHandler
{
    public int currentIndex;
    private Text thisTxt;
    /// <summary>
    /// toAdd is the fragment waiting to be typed; current holds the characters of the fragment
    /// being typed that are not shown yet.
    /// </summary>
    private string toAdd, current;
    private UntangleQuestion thisQ;

    public static UntangleDrop instance;

    private Coroutine running = null;
    private void Awake()
    {
        instance = this;
    }
    public void ReceiveQuestion(UntangleQuestion q)
    {
        if(!thisTxt)
            thisTxt = GetComponent<Text>();
        thisQ = q;
        currentIndex = 0;
        thisTxt.text = "";
    }
    public void SlowAddText()
    {
        // If a fragment is still being typed, its remaining characters are appended at once before
        // the next one starts, so no text is lost when answers come quickly.
        if (running == null)
            running = StartCoroutine(AddToText());
        else
        {
            StopCoroutine(running);
            thisTxt.text += current;
            running = StartCoroutine(AddToText());
        }
    }
    private IEnumerator AddToText()
    {
        yield return new WaitForEndOfFrame();
        current = toAdd;
        int startN = current.Length;
        // Each fragment is preceded by a space, so the built sentence begins with a space.
        thisTxt.text += " ";
        for (int i = 0; i < startN; i++)
        {
            // Example: "cats" appears as " c", " ca", " cat", " cats" with 0.1 seconds between
            // letters, while current shrinks from "cats" to "".
            thisTxt.text += current[0].ToString();
            current = current.Remove(0, 1);
            yield return new WaitForSeconds(0.1f);
        }
        A10D1AudioSystem.instance.Tomare();
        running = null;
        yield return null;
    }
    public bool TestAnswer(UntangleDrag answer)
    {
        if(answer.thisAnswer.order == currentIndex)
        {
           A10D1AudioSystem.instance.Custom(true);
            answer.isAnswered = true;
            toAdd = answer.thisAnswer.answer;
            CorrectAnswer();
            return true;
        }
        else
        {
            A10D1AudioSystem.instance.Wrong();
            return false;
        }
    }
    public void OnDrop(PointerEventData data)
    {
        if(data.pointerDrag.GetComponent<UntangleDrag>())
        {
            UntangleDrag dragger = data.pointerDrag.GetComponent<UntangleDrag>();
            if(dragger.thisAnswer.order == currentIndex)
            {
                A10D1AudioSystem.instance.Custom(true);
                dragger.isAnswered = true;
                toAdd = dragger.thisAnswer.answer;
                CorrectAnswer();
            }
            else
            {
                A10D1AudioSystem.instance.Wrong();
            }
        }
    }
    public void CorrectAnswer()
    {
        currentIndex += 1;
        SlowAddText();
        // Example: with 3 fragments, the third accepted one makes currentIndex 3 and starts the
        // two-second wait before NextQuestion.
        if(currentIndex == thisQ.answers.Count)
        {
            StartCoroutine(WaitToRelayCA());
        }
    }
    private IEnumerator WaitToRelayCA()
    {
        yield return new WaitForSeconds(2f);
        UntangleManager.instance.NextQuestion();
    }
}
