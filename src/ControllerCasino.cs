using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/* Assets/ZaldeNix-master/Control_Game_Liquids/Controller/ControllerCasino.cs */

public class ControllerCasino : MonoBehaviour
{
    public static bool finishedGame = false;
    public static bool ended = false;
    private int index = 0;

    Text number;
    Text extense;
    public Sprite[] sprites;
    public static int stage;
    //Stage Game Reference
    public GameObject stage1;
    public GameObject stage2;
    public GameObject stage3;
    public GameObject stage4;
    public GameObject stage5;
    public GameObject stage6;
    public GameObject stage7;
    //Alavanca Animation Reference
    Animator alavanca_Anim;
    //Actual Sound Source
    AudioSource buttonAudio;
    //Correct and wrong sounds
    public AudioClip correct;
    public AudioClip wrong;


    // Start is called before the first frame update
    void Start()
    {
        //GameControl (estadoJogo)
        ended = false;
        finishedGame = false;
        GameControl game_logic = GameObject.Find("GameControl").GetComponent<GameControl>();
        game_logic.ended = false;
        game_logic.finishedGame = false;
        game_logic.failedGame = false;
        //Default stage will be 0
        stage = 0;
        //Stage will go to 1, starting the game
        StartCoroutine(NextStage());
        Debug.Log(stage);
        //Number and extense are the texts that will be shown/change
        number = GameObject.Find("Number").GetComponent<Text>();
        extense = GameObject.Find("Extense").GetComponent<Text>();
        //Reference the animator
        alavanca_Anim = GameObject.Find("alavanca").GetComponent<Animator>();
        //Deactive the scrollbar of different numbers
        stage2.SetActive(false);
        stage3.SetActive(false);
        stage4.SetActive(false);
        stage5.SetActive(false);
        stage6.SetActive(false);
        stage7.SetActive(false);
        //Give the reference of the audiosource
        buttonAudio = GameObject.Find("CheckButton").GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        //When stage changes, the next game will appear and the previous will be deactived
        if (stage == 2)
        {
            stage1.SetActive(false);
            stage2.SetActive(true);
        }
        else if (stage == 3)
        {
            stage2.SetActive(false);
            stage3.SetActive(true);
        }
        else if (stage == 4)
        {
            stage3.SetActive(false);
            stage4.SetActive(true);
        }
        else if (stage == 5)
        {
            stage4.SetActive(false);
            stage5.SetActive(true);
        }
        else if (stage == 6)
        {
            stage5.SetActive(false);
            stage6.SetActive(true);
        }
        else if (stage == 7)
        {
            stage6.SetActive(false);
            stage7.SetActive(true);
        }
    }

    public void Check()
    {
        //Whenever the button is pressed, the animation will play
        alavanca_Anim.SetTrigger("alavanca");
        //Each stage is different, so codes are separe, this one is for who's stage is 1
        if (stage == 1)
        {
            //If the number shows 4 and the extense shows four
            if (number.text == "4" && extense.text == "Four")
            {
                //Will play the correct sound
                CorrectSound();
                Debug.Log("OK");
                //And then go to next stage
                StartCoroutine(NextStage());
            }
            else
            {
                //If the number is different, will play the wrong sound
                WrongSound();
                Debug.Log("Wrong");
            }
        }
        //Each line represents one number "game"
        if (stage == 2)
        {
            if (number.text == "7" && extense.text == "Seven")
            {
                CorrectSound();
                Debug.Log("OK");
                StartCoroutine(NextStage());
            }
            else
            {
                WrongSound();
                Debug.Log("Wrong");
            }
        }
        if (stage == 3)
        {
            if (number.text == "9" && extense.text == "Nine")
            {
                CorrectSound();
                Debug.Log("OK");
                StartCoroutine(NextStage());
            }
            else
            {
                WrongSound();
                Debug.Log("Wrong");
            }
        }
        if (stage == 4)
        {
            if (number.text == "13" && extense.text == "Thirteen")
            {
                CorrectSound();
                Debug.Log("OK");
                StartCoroutine(NextStage());
            }
            else
            {
                WrongSound();
                Debug.Log("Wrong");
            }
        }
        if (stage == 5)
        {
            if (number.text == "25" && extense.text == "Twenty-Five")
            {
                CorrectSound();
                Debug.Log("OK");
                StartCoroutine(NextStage());
            }
            else
            {
                WrongSound();
                Debug.Log("Wrong");
            }
        }
        if (stage == 6)
        {
            if (number.text == "60" && extense.text == "Sixty")
            {
                CorrectSound();
                Debug.Log("OK");
                StartCoroutine(NextStage());
            }
            else
            {
                WrongSound();
                Debug.Log("Wrong");
            }
        }

        if (stage == 7)
        {
            if (number.text == "100" && extense.text == "One hundred")
            {
                CorrectSound();
                Debug.Log("OK");
                StartCoroutine(NextStage());
                ended = true;
                finishedGame = true;
                win();
            }
            else
            {
                WrongSound();
                Debug.Log("Wrong");
            }
        }
    }
    //Waits a second and then goes to the next stage
    IEnumerator NextStage()
    {
        int next = stage + 1;
        yield return new WaitForSecondsRealtime(1f);
        stage = next;
    }
    private void win()
    {
        GameControl game_logic = GameObject.Find("GameControl").GetComponent<GameControl>();
        game_logic.finishedGame = true;
    }

    //Both sounds are similar, except for the actual sound
    void CorrectSound()
    {
        buttonAudio.clip = correct;
        buttonAudio.Play();
    }

    void WrongSound()
    {
        buttonAudio.clip = wrong;
        buttonAudio.Play();
    }
}
