/*
 * Runs a four-choice quiz whose texts come from a sibling Questions component, with an Animator
 * pacing the transitions. Awake looks up the scene objects by name, resets the static end flags
 * and GameControl's flags, and calls ChangeQuestion. ChangeQuestion hides the four choices and
 * advances index. It then either sets the animator's "index" parameter or, once past the last
 * question, marks the game won. SetQuestion then shows the choices and fills the texts for the
 * current question. Answer moves on when the chosen number matches rightAnswer and hides the
 * chosen choice otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;

public class ControllerQuestions : MonoBehaviour
{
    private Questions questions;
    private Text btn1;
    private Text btn2;
    private Text btn3;
    private Text btn4;
    private GameObject obj1;
    private GameObject obj2;
    private GameObject obj3;
    private GameObject obj4;
    private Text txtEnunciado;
    /// <summary>
    /// One-based position of the current question, 0 until the first ChangeQuestion call.
    /// </summary>
    private int index = 0;
    private Animator anime;
    private int nbrQuestions;
    public static bool finishedGame = false;
    Animator winn;

    /// <summary>
    /// Static and shared with TimerScript and QuestionManager; static values outlive scene loads,
    /// so Awake clears it.
    /// </summary>
    public static Boolean ended = false;

    void Awake()
    {
        ended = false;
        index = 0;
        questions = GetComponent<Questions>();
        anime = GetComponent<Animator>();
        winn = GameObject.Find("YouWinPanel").GetComponent<Animator>();
        nbrQuestions = questions.questions.Count;
        txtEnunciado = GameObject.Find("Enunciado").GetComponent<Text>();
        if (!questions.hasTitle)
        {
            txtEnunciado.gameObject.SetActive(false);
        }

            btn1 = GameObject.Find("q1").GetComponent<Text>();
        btn2 = GameObject.Find("q2").GetComponent<Text>();
        btn3 = GameObject.Find("q3").GetComponent<Text>();
        btn4 = GameObject.Find("q4").GetComponent<Text>();


        obj1 = GameObject.Find("Q1");
        obj2 = GameObject.Find("Q2");
        obj3 = GameObject.Find("Q3");
        obj4 = GameObject.Find("Q4");

        // Must follow the lookups of obj1 to obj4, because ChangeQuestion hides them at once.
        ChangeQuestion();
        finishedGame = false;

        GameControl game = GameObject.Find("GameControl").GetComponent<GameControl>();
        game.ended = false;
        game.finishedGame = false;
        game.failedGame = false;
    }

    void Update()
    {
        //TimerScript ended the game when the time ran out: lost
        if (ended && !finishedGame)
        {
            // Runs on every frame while the timer has ended the game without a win, setting
            // failedGame again each time.
            Lost();
        }
    }

    void ChangeQuestion()
    {
        changeButtonState(false);
        // With 3 questions, the first three calls give index 1, 2 and 3; the fourth gives 4, which
        // is greater than 3 and wins.
        index++;

        if (index > nbrQuestions)
        {
            //WIN GAME
            winn.SetBool("done", true);
            ended = true;
            finishedGame = true;
            win();
        }
        else
        {
            anime.SetInteger("index", index);
        }
    }

    private void changeButtonState(bool state)
    {
        obj1.SetActive(state);
        obj2.SetActive(state);
        obj3.SetActive(state);
        obj4.SetActive(state);
    }
    //this is calle by animator
    public void SetQuestion()
    {
        // index counts from 1 and the list from 0, so question 1 is entry 0.
        int finalIndex = index - 1;
        changeButtonState(true);

        btn1.text = questions.questions[finalIndex].question1;
        btn2.text = questions.questions[finalIndex].question2;
        btn3.text = questions.questions[finalIndex].question3;
        btn4.text = questions.questions[finalIndex].question4;

        if (questions.hasTitle)
        {
            txtEnunciado.text = questions.questions[finalIndex].enunciado;
        }
    }

    private void win()
    {
        GameControl game = GameObject.Find("GameControl").GetComponent<GameControl>();
        game.finishedGame = true;
    }

    private void Lost()
    {
        GameControl game = GameObject.Find("GameControl").GetComponent<GameControl>();
        game.failedGame = true;
    }

    public void Answer(int i)
    {
        if (!ended)
        {
            // rightAnswer must use the same 1 to 4 numbering as the switch below.
            if (i == questions.questions[index - 1].rightAnswer)
            {
                //correct answer chamging question
                ChangeQuestion();
            }
            else
            {
                // A wrong choice is hidden so it cannot be picked again; numbers outside 1 to 4
                // change nothing.
                switch (i)
                {
                    case 1:
                        obj1.SetActive(false);
                        break;
                    case 2:
                        obj2.SetActive(false);
                        break;
                    case 3:
                        obj3.SetActive(false);
                        break;
                    case 4:
                        obj4.SetActive(false);
                        break;
                }
            }
        }
    }
}
