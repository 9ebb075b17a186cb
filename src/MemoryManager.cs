/*
 * Runs the word-picture memory match. After GamesResourcesFinder reports ready, it lays out two
 * cards per memories entry: a picture card and a word card that share the entry's index as id.
 * Each card is placed by drawing at random from a pool of unused indices. Clicks arrive through
 * CompareButtons, which holds up to two cards; matching ids retire both after 0.75 s and count a
 * pair, otherwise both flip back. Play is locked for the first 11.5 real-time seconds. Finding
 * every pair plays the success animation, sets GameControl.finishedGame if that object exists, and
 * loads Menu two seconds later. The countdown's end (GameOver) sets GameControl.failedGame.
 */
using UnityEngine;
using UnityEngine.Events;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MemoryManager : MonoBehaviour
{
    public static MemoryManager instance;

    public GameObject memoryPrefab;
    public Transform memoryOrg;
    public int correctAnswers = 0;
    /// <summary>
    /// False until StartTimer ends and again after GameOver; card clicks are ignored while it is
    /// false.
    /// </summary>
    public bool canPlay = false;
    public Animator finishAnim;

    /// <summary>
    /// Holds zero to two face-up cards awaiting a verdict; the answer coroutines empty it.
    /// </summary>
    List<MemoryButtonBehaviour> clickedButtons = new List<MemoryButtonBehaviour>();

    [SerializeField]
    public List<MemoryClass> memories;

    /// <summary>
    /// Pools of entry indices not yet placed. SetupMemory removes each index as it is used, so
    /// every entry appears once as a picture and once as a word.
    /// </summary>
    List<int> possibleImgId = new List<int>();
    List<int> possibleStrId = new List<int>();
    
    bool finishedGame;
    bool ended;

    GamesResourcesFinder resourcesFinder;

    void Start()
    {
        StartCoroutine(FakeStart());

    }

    IEnumerator FakeStart()
    {
        // Waits one physics step before reading GamesResourcesFinder.instance, then polls
        // gameReady once per frame.
        yield return new WaitForFixedUpdate();

        resourcesFinder = GamesResourcesFinder.instance;


        while (!resourcesFinder.gameReady)
        {
            yield return new WaitForEndOfFrame();
        }

        // The static instance is assigned only here, after resources are ready.
        instance = this;

        for (int i = 0; i < memories.Count; i++)
        {
            possibleImgId.Add(i);
            possibleStrId.Add(i);
        }

        ended = false;
        finishedGame = false;
        SetupMemory();
        StartCoroutine(StartTimer());


    GameControl gameClient = GameObject.Find("GameControl").GetComponent<GameControl>();
        gameClient.ended = false;
        gameClient.finishedGame = false;
        gameClient.failedGame = false;
    }

    public void SetupMemory()
    {
        for (int i = 0; i < memories.Count; i++)
        {
            // Example with 3 entries: drawing 1 from pool [0,1,2] gives the picture card id 1 and
            // leaves the pool as [0,2]. The word card is drawn independently from its own pool.
            int img = UnityEngine.Random.Range(0, possibleImgId.Count);
            Sprite sprite = null;
            // An empty imgCaller leaves sprite null, which SetupButton treats as a text card
            // showing textInsImg.
            if (!string.IsNullOrEmpty(memories[possibleImgId[img]].imgCaller))
            {
                sprite = resourcesFinder.AskForImage(memories[possibleImgId[img]].imgCaller);
            }

            GameObject go1 = Instantiate(memoryPrefab, memoryOrg, false);
            go1.GetComponent<MemoryButtonBehaviour>().SetupButton(possibleImgId[img], sprite, memories[possibleImgId[img]].textInsImg);
            go1.name = memories[possibleImgId[img]].answer + " Image ";
            possibleImgId.RemoveAt(img);

            int str = UnityEngine.Random.Range(0, possibleStrId.Count);
            GameObject go2 = Instantiate(memoryPrefab, memoryOrg, false);
            go2.GetComponent<MemoryButtonBehaviour>().SetupButton(possibleStrId[str], null, memories[possibleStrId[str]].answer);
            go2.name = memories[possibleStrId[str]].answer;
            possibleStrId.RemoveAt(str);
        }
    }

    public void CompareButtons(MemoryButtonBehaviour mem)
    {
        if (canPlay)
        {
            // The first card is only stored and the second decides. Any further card clicked
            // during the 0.75 s wait is flipped back at once.
            if (clickedButtons.Count < 1)
            {
                clickedButtons.Add(mem);
            }
            else if (clickedButtons.Count == 1)
            {
                clickedButtons.Add(mem);
                // The object check stops a single card clicked twice from counting as a pair.
                if (clickedButtons[0].id == clickedButtons[1].id && clickedButtons[0].gameObject != clickedButtons[1].gameObject)
                {
                    StartCoroutine(CorrectAnswer());
                }
                else
                {
                    StartCoroutine(WrongAnswer());
                }
            }
            else
            {
                mem.DoFlip();
            }
        }
    }

    /// <summary>
    /// Real-time wait, unaffected by timeScale; this is the only place that sets canPlay to true.
    /// </summary>
    IEnumerator StartTimer()
    {
        yield return new WaitForSecondsRealtime(11.5f);
        canPlay = true;
    }

    IEnumerator CorrectAnswer()
    {
        // The delay lets the second card finish flipping before both are retired.
        yield return new WaitForSecondsRealtime(.75f);
        DisableButtons();
        correctAnswers++;

        // With 6 entries, the sixth matched pair wins.
        if (correctAnswers == memories.Count)
        {
            WinGame();
        }
    }

    IEnumerator WrongAnswer()
    {
        yield return new WaitForSecondsRealtime(.75f);

        clickedButtons[0].DoFlip();
        clickedButtons[1].DoFlip();

        clickedButtons.Clear();
    }

    public void DisableButtons()
    {
        clickedButtons[0].DoDeactivate();
        clickedButtons[1].DoDeactivate();
        clickedButtons.Clear();
    }

    public void WinGame()
    {
        finishAnim.SetTrigger("Success");

        if (GameObject.Find("GameControl") != null)
        {
            GameControl gameClient = GameObject.Find("GameControl").GetComponent<GameControl>();
            gameClient.finishedGame = true;
        }

        StartCoroutine(BackToMenuAfterDelay());
    }
    IEnumerator BackToMenuAfterDelay()
    {
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("Menu");

    }

    /// <summary>
    /// Called by TimerBehaviour when its countdown ends; it blocks further clicks and ends the game
    /// as lost.
    /// </summary>
    public void GameOver()
    {
        canPlay = false;
        finishAnim.SetTrigger("GameOver");
        GameObject.Find("GameControl").GetComponent<GameControl>().failedGame = true;
    }

    /// <summary>
    /// One pair: imgCaller names the picture to fetch from GamesResourcesFinder, textInsImg is
    /// drawn on the picture card, and answer is the word card's text.
    /// </summary>
    [System.Serializable]
    public class MemoryClass
    {
        public Sprite image;
        public string imgCaller;
        public string answer = "";
        public string textInsImg = "";
    }
}
