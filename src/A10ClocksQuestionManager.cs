/*
 * Runs a sequence of clock-reading questions, each with expected digits, a clip and a hands prefab
 * placed under topClock. ConfirmCorrect compares the submitted digits position by position. A full
 * match fires the Correct animation and shows the time, then NextQuestion plays the clip and waits
 * two real-time seconds before resetting the player's digits and swapping in the next hands. After
 * the last question it marks the shared GameControl as finished. Awake clears the GameControl
 * flags for this game.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class A10ClocksQuestionClass
{
    public List<int> questionHour = new List<int>();
    public AudioClip questionAudioClip;
    public GameObject handsPosition;
}

public class A10ClocksQuestionManager : MonoBehaviour
{
    public List<A10ClocksQuestionClass> questions = new List<A10ClocksQuestionClass>();
    public int currentIndex = 0;
    public static A10ClocksQuestionManager instance;
    public Transform topClock;
    public Text transitionText;
    private Animator anim;
    private GameControl gameControl;

    private void Awake()
    {
        anim = GetComponent<Animator>();
        instance = this;

        gameControl = GameObject.Find("GameControl").GetComponent<GameControl>();
        gameControl.ended = false;
        gameControl.finishedGame = false;
        gameControl.failedGame = false;
    }

    public void ConfirmCorrect(List<int> compareTo)
    {
        int correctAmount = 0;

        // The loop runs over the expected digits, so compareTo needs at least that many entries;
        // extra submitted entries are ignored.
        for (int i = 0; i < questions[currentIndex].questionHour.Count; i++)
        {
            if(compareTo[i] == questions[currentIndex].questionHour[i])
            {
                correctAmount++;
            }
        }

        if(correctAmount == questions[currentIndex].questionHour.Count)
        {
            anim.SetTrigger("Correct");
            // For example, expected digits 0, 7, 3, 0 become "07 : 30". This needs at least four
            // expected digits.
            transitionText.text = questions[currentIndex].questionHour[0].ToString()
                                + questions[currentIndex].questionHour[1].ToString() + " : "
                                + questions[currentIndex].questionHour[2].ToString()
                                + questions[currentIndex].questionHour[3].ToString();

            NextQuestion();
        }
        else
        {
            anim.SetTrigger("Wrong");
            A10ClocksAudioPlayer.instance.PlayIncorrect();
        }
    }

    public void NextQuestion()
    {
        A10ClocksAudioPlayer.instance.PlayClip(questions[currentIndex].questionAudioClip);
        StartCoroutine(WaitBeforeNext());
    }

    IEnumerator WaitBeforeNext()
    {
        // A real-time wait, so it still elapses when Time.timeScale is zero.
        yield return new WaitForSecondsRealtime(2.0f);

        if(currentIndex < questions.Count-1)
        {
            A10ClocksPlayer.instance.ResetThis();
            // Index 0 of GetComponentsInChildren is topClock itself, so index 1 is its first
            // descendant, which is removed as the current hands.
            Destroy(topClock.GetComponentsInChildren<Transform>()[1].gameObject);

            currentIndex++;
            Instantiate(questions[currentIndex].handsPosition, topClock, false);
        }
        else
        {
            FinishGame();
        }
    }

    public void FinishGame()
    {
        Debug.Log("Finished Game");
        gameControl.finishedGame = true;
        
    }
}
