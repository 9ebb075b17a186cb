/*
 * Runs a multiple-choice conversation. Each Question holds the other speaker's line, four option
 * strings and the index of the right one. ShowQuestion fills the four buttons and spawns the other
 * speaker's bubble under the aligner. AnswerQuestion colours a wrong pick with erro; a right pick
 * advances actualQuestion, and RightOne posts the player's answer, waits 2 s and shows the next
 * question. When the question shown is the last one, WaitToFinish hides the buttons and finishes
 * the game after 4 s instead of waiting for an answer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Aula5_RestaurantChat_Controller : MonoBehaviour
{
    public List<Question> questions;
    /// <summary>
    /// Index of the question on screen. AnswerQuestion increments it before RightOne runs, so
    /// RightOne reads the answered question at actualQuestion-1.
    /// </summary>
    private int actualQuestion = 0;
    /// <summary>
    /// True only while RightOne is showing a correct answer; it locks out further clicks until the
    /// next question is up.
    /// </summary>
    bool answered = false;

    List<Text> txts;
    public Image imgShowing;

    List<Image> imgsBtn;

    public Color padrao;
    public Color acerto;
    public Color erro;


    public Sprite btnSprite;
    public GameObject playertalks;
    public GameObject othertalks;
    Transform trAllign;

    // Start is called before the first frame update
    void Start()
    {
        // Buttons are found by exact object name, and this list order fixes which index 0 to 3
        // maps to each ops entry and to the AnswerQuestion argument.
        imgsBtn = new List<Image>() { GameObject.Find("BtnOption").GetComponent<Image>(), GameObject.Find("BtnOption 2").GetComponent<Image>(), GameObject.Find("BtnOption 3").GetComponent<Image>(), GameObject.Find("BtnOption 4").GetComponent<Image>() };
        txts = new List<Text>();

        // Assumes exactly four buttons, and ShowQuestion also requires every Question.ops to have
        // at least four entries.
        for (int i = 0; i < 4; i++)
        {
            txts.Add(imgsBtn[i].GetComponentInChildren<Text>());
        }

        foreach (Image img in imgsBtn)
        {
            img.sprite = btnSprite;
        }

        trAllign = GameObject.Find("AllignerFalas").transform;
        ShowQuestion();

        GameControl.instance.StartedGame();
    }

    public void ShowQuestion()
    {
        Question question = questions[actualQuestion];

        for (int i = 0; i < 4; i++)
        {
            txts[i].text = question.ops[i];
        }

        foreach (Image img in imgsBtn)
        {
            img.color = padrao;
        }

        GameObject speechother = Instantiate(othertalks, trAllign);
        Aula5_RestaurantSpeach sp = speechother.GetComponent<Aula5_RestaurantSpeach>();
        sp.SetInfo(questions[actualQuestion].textoOther);

        // On the final question the buttons are hidden and the game ends on a timer. For example,
        // with 3 questions this fires when index 2 is shown.
        if (actualQuestion + 1 == questions.Count)
        {
            StartCoroutine(WaitToFinish());
        }
       
    }

    public void AnswerQuestion(int which)
    {
        // Wrong picks do not set answered, so the player can keep trying until the right option is
        // clicked.
        if (answered) { return; } 

        if (which == questions[actualQuestion].rightOne)
        {
            actualQuestion++;
            StartCoroutine(RightOne(which));
        }
        else
        {
            imgsBtn[which].color = erro;
        }
        
    }

    IEnumerator RightOne(int which)
    {
        answered = true;
        imgsBtn[which].color = acerto;
        GameObject speechplayer = Instantiate(playertalks, trAllign);
        Aula5_RestaurantSpeach sp = speechplayer.GetComponent<Aula5_RestaurantSpeach>();
        sp.SetInfo(questions[actualQuestion-1].ops[which]);

        yield return new WaitForSecondsRealtime(2f);
        // actualQuestion equals Count only when the question just answered was the last one;
        // otherwise the next question is shown.
        if (actualQuestion == questions.Count)
        {
            FinishGame();
        }
        else
        {
            ShowQuestion();
            // Input reopens only after the new question's text and colours are in place.
            answered = false;
        }
    }

    IEnumerator WaitToFinish()
    {
        for (int i = 0; i < imgsBtn.Count; i++)
        {
            imgsBtn[i].gameObject.SetActive(false);
        }
        yield return new WaitForSecondsRealtime(4f);
        FinishGame();
    }

    public void FinishGame()
    {
        GameControl g = GameObject.Find("GameControl").GetComponent<GameControl>();
        g.finishedGame= true;
    }

    [Serializable]
    public class Question
    {
        public string textoOther;
        public List<string> ops;
        public int rightOne;
    }
}
