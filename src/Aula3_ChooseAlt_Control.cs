/*
 * Runs a four-option picture quiz. Start finds four scene buttons by name and their child texts.
 * It keeps either the fullscreen or the normal image holder and destroys the other. It then shows
 * the first question at once, or only after the resource finder reports ready. ShowQuestion fills
 * the buttons and the prompt image for actualQuestion. AnswerQuestion turns a wrong pick red and
 * lets the player retry. A right pick advances the index and runs RightOne, which pauses two
 * seconds and then either shows the next question or flags GameControl as finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using TMPro;

public class Aula3_ChooseAlt_Control : MonoBehaviour
{
    [System.Serializable]
    public class Question
    {
        public string texto;
        public string enunciadoCaller;
        public Sprite enunciadoImg;
        public List<string> ops;
        /// <summary>
        /// Zero-based index into ops of the correct option, compared against the button index
        /// passed to AnswerQuestion.
        /// </summary>
        public int rightOne;
    }

    public List<Question> questions;
    List<Text> txts;
    public Image imgShowing;
    List<Image> imgsBtn;

    public Color cameraColor;
    public Color padrao;
    public Color acerto;
    public Color erro;

    public Sprite btnSprite;

    public bool fullscreen, hasText, gameResources;

    public GamesResourcesFinder resourcesFinder;

    int actualQuestion = 0;
    /// <summary>
    /// Blocks answers while RightOne's two-second pause runs; after the last question it stays
    /// true, so further clicks are ignored.
    /// </summary>
    bool answered = false;


    void Start()
    {
        GameControl.instance.StartedGame();
        imgsBtn = new List<Image>()
        {
            GameObject.Find("BtnOption").GetComponent<Image>(),
            GameObject.Find("BtnOption 2").GetComponent<Image>(),
            GameObject.Find("BtnOption 3").GetComponent<Image>(),
            GameObject.Find("BtnOption 4").GetComponent<Image>()
        };

        txts = new List<Text>();

        for (int i=0;i<4;i++)
        {
            txts.Add(imgsBtn[i].GetComponentInChildren<Text>());
        }

        Camera.main.backgroundColor = cameraColor;

        if (fullscreen)
        {
            imgShowing = GameObject.Find("ImgShowing Full").GetComponent<Image>();
            Destroy(GameObject.Find("ImgShowing"));
        }

        else
        {
            imgShowing = GameObject.Find("ImgShowing").GetComponent<Image>();
            Destroy(GameObject.Find("ImgShowing Full"));
        }

        foreach(Image img in imgsBtn)
        {
            img.sprite = btnSprite;
        }

        if(gameResources)
        {
            StartCoroutine(WaitForDownload());
        }

        else
        {
            ShowQuestion();
        }
    }

    public IEnumerator WaitForDownload()
    {
        while (!resourcesFinder.gameReady)
        {
            yield return new WaitForEndOfFrame();
        }

        ShowQuestion();
    }

    public void ShowQuestion()
    {
        Question q = questions[actualQuestion];

        //set the texts of the option buttons
        for(int i=0;i<4;i++)
        {
            // Each question needs at least four ops; a shorter list throws here.
            txts[i].text = q.ops[i];
        }

        //reset the colors of the buttons
        foreach (Image img in imgsBtn)
        {
            img.color = padrao;
        }

        if (gameResources)
        {
            imgShowing.sprite = resourcesFinder.AskForImage(q.enunciadoCaller);
        }

        else
        {
            imgShowing.sprite = q.enunciadoImg;
        }
    }

    public void AnswerQuestion(int which)
    {
        if(answered)
        {
            return;
        }

        if (which == questions[actualQuestion].rightOne)
        {
            // Incremented before RightOne starts, so RightOne compares the next index to the
            // count: with 3 questions, a right answer to index 2 makes it 3, which ends the game.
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

        yield return new WaitForSecondsRealtime(2);

        if (actualQuestion >= questions.Count)
        {
            GameControl gameControl = GameObject.Find("GameControl").GetComponent<GameControl>();

            gameControl.finishedGame = true;
        }

        else
        {
            ShowQuestion();

            answered = false;
        }
    }
}
