/*
 * Moves the player between the transforms in positions, keeps the current one in currentIndex, and
 * shows a question for each spot. GoUp and GoDown step the index by one. A move blends the player
 * over 100 steps of about 0.01 seconds, then sets up and shows the question for the new index. If
 * A14LQuestionManager reports CanFinish for the target, GameControl.FinishGame runs instead.
 * GoDown at index 0 re-shows the current question after one second, as Awake does at start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class A14LGameManager : MonoBehaviour
{
    public static A14LGameManager instance;
    public Transform player;

    /// <summary>
    /// Starting spot; the first question and the first move both read this index.
    /// </summary>
    public int currentIndex = 8;


    public List<Transform> positions = new List<Transform>();

    private void Awake()
    {
        instance = this;

        StartCoroutine(WaitToRetry());
    }

    public void GoUp()
    {
        MoveTo(currentIndex + 1);
    }

    public void GoDown()
    {
        if (currentIndex > 0)
        {
            MoveTo(currentIndex - 1);
        }
        else
        {
            StartCoroutine(WaitToRetry());
        }
    }

    IEnumerator WaitToRetry()
    {
        yield return new WaitForSeconds(1);
        A14LQuestionManager.instance.SetupQuestion(currentIndex);
        A14LQuestionManager.instance.ShowQuestion();
    }



    public void MoveTo(int i)
    {
        StartCoroutine(DoMovement(currentIndex, i));
    }

    IEnumerator DoMovement(int from, int to)
    {
        if(!A14LQuestionManager.instance.CanFinish(to))
        {
            for (float i = 0; i < 1; i += 0.01f)
            {
                player.position = Vector3.Lerp(positions[from].position, positions[to].position, i);
                yield return new WaitForSeconds(0.01f);
            }
            // currentIndex changes only after the movement finishes, so a move started meanwhile
            // still begins from the old spot.
            currentIndex = to;
            A14LQuestionManager.instance.SetupQuestion(currentIndex);
            A14LQuestionManager.instance.ShowQuestion();

            Debug.Log(" :D ");
        }
        else
        {
            GameControl.instance.FinishGame();
        }
    }
}
