/*
 * Drives the maze quiz as a static singleton. questions and levels share currentIndex. Awake plays
 * the presentation, shows the first question after one second and hides it four seconds later. A
 * correct answer shows feedback and the next question, then swaps the level object. A wrong answer
 * shows "Try again", kills the player and restarts the current level after three seconds. Passing
 * the last question reports the game finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;
public class Maze_Manager : MonoBehaviour
{   
    public static Maze_Manager instance;
    public List<GameObject> levels = new List<GameObject>();
    public List<string> questions = new List<string>();
    public int currentIndex = 0;

    Text titleTxt;
    Text feedbackTxt;
    Maze_Player player;
    Maze_Level currentLevel;
    Animator anim;
    public bool canPlay = false;
    public void Awake()
    {
        instance = this;
        anim = this.GetComponent<Animator>();
        currentLevel = GameObject.Find("Level").GetComponent<Maze_Level>();
        player = GameObject.Find("Player").GetComponent<Maze_Player>();
        titleTxt = GameObject.Find("TitleText").GetComponent<Text>();
        feedbackTxt = GameObject.Find("FeedbackText").GetComponent<Text>();

        anim.SetTrigger("DoPresentation");
        StartCoroutine(FirstLevel());
        GameControl.instance.StartedGame();
    }

    public void ChangeQuestion()
    {
        currentIndex++;
 
        // The level swap runs only while questions remain, so levels needs an entry for each
        // question index reached here.
        if (currentIndex < questions.Count)
        {
            anim.SetTrigger("DoPresentation");
            feedbackTxt.text = "Correct! Next Question";
            titleTxt.text = questions[currentIndex];
            anim.SetTrigger("ShowFeedback");
            anim.SetTrigger("ShowTitle");
            StartCoroutine(WaitToSetCL());
        }
        else
        {
            GameControl.instance.FinishGame(false);
        }
    }

    public void StartStage()
    {
        currentLevel.GetComponent<Maze_Level>().StartLevel();
    }

    public void Restart()
    {
        anim.SetTrigger("DoPresentation");
        feedbackTxt.text = "Try again";
        anim.SetTrigger("ShowFeedback");
        StartCoroutine(WaitToRestart());
    }

    IEnumerator WaitToRestart()
    {
        player.Kill();
        yield return new WaitForSeconds(3f);
        // The three-second wait lets the feedback play before the level resets.
        currentLevel.RestartLevel();
        anim.SetTrigger("ByePresentation");
    }
    IEnumerator WaitToSetCL()
    {
        yield return new WaitForSeconds(1f);
        // Waits one second so the feedback can show before the old level is destroyed, then waits
        // a frame before creating the new one.
        Destroy(currentLevel.gameObject);
        yield return new WaitForEndOfFrame();
        Maze_Level nextLevel = Instantiate(levels[currentIndex],Vector3.zero,Quaternion.Euler(0, 0, 0),this.transform).GetComponent<Maze_Level>();
        // Named "Level" to match the name Awake looks up.
        nextLevel.gameObject.name = "Level";
        yield return new WaitForSeconds(4f);
        // currentLevel is reassigned only after the four-second presentation wait.
        currentLevel = nextLevel;

        anim.SetTrigger("ByePresentation");
    }

   IEnumerator FirstLevel()
   {
        yield return new WaitForSeconds(1f);
        titleTxt.text = questions[currentIndex];
        anim.SetTrigger("ShowTitle");
        yield return new WaitForSeconds(4f);
        
        anim.SetTrigger("ByePresentation");
   }
}
