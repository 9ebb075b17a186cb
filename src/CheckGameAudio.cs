using UnityEngine;
using UnityEngine.SceneManagement;

/* Assets/ZaldeNix-master/Control_Game_Liquids/Controller/ControllerEstadoGelo.cs */

public class CheckGameAudio : MonoBehaviour
{
    public static bool finishedGame = false;
    public static bool ended = false;
    Animator WinPanel;
    int index = 0;
    int pointstoWin;
    int currentPoints;
    //Objects references
    public GameObject tutorial;
    public GameObject stage1;
    public GameObject stage2;
    public GameObject stage3;
    //Reference of the audio
    public AudioSource audio;
    // Start is called before the first frame update
    void Start()
    {
        ended = false;
        finishedGame = false;
        //The stage3 and stage2 are not active when the game starts
        stage2.SetActive(false);
        stage3.SetActive(false);
        //GameControl (Estado do jogo)
        GameControl game_logic = GameObject.Find("GameControl").GetComponent<GameControl>();
        game_logic.ended = false;
        game_logic.finishedGame = false;
        game_logic.failedGame = false;
        //Points to win will be 3, that represents the amount of slots
        pointstoWin = 3;
        Debug.Log(pointstoWin);
    }

    void Update()
    {
        //When the player reaches 3 points he wins
        if (currentPoints == pointstoWin)
        {
            ended = true;
            finishedGame = true;
            win();
        }

        //When is 1 the stage will change to the next one and the last one will be unable
        //Stage1
        if (currentPoints == 1)
        {
            stage1.SetActive(false);
            stage2.SetActive(true);
        }
        //Stage2
        if (currentPoints == 2)
        {
            stage2.SetActive(false);
            stage3.SetActive(true);
        }
    }
    //Each point will represent an object that is in the correct slot, so the points will go up
    public void AddPoints()
    {
        currentPoints++;
    }
    //This will represent that the player won the game
    void win()
    {
        GameControl game_logic = GameObject.Find("GameControl").GetComponent<GameControl>();
        game_logic.finishedGame = true;
    }
    //After the tutorial, will play an audio
    public void ExitTutorial()
    {
        audio.Play();
    }
}
