/*
 * Counts placed shapes toward a win in the shape-matching scene. The target is the child count of
 * flagsContainer. Each AddPoints call from a snapped piece adds one, and reaching the target sets
 * both static flags and asks GameControl to finish.
 */
using UnityEngine;



public class CheckWInWorld : MonoBehaviour
{
    public static bool finishedGame = false;
    public static bool ended = false;
    private Animator WinPanel;

    int pointstoWin;
    int currentPoints;

    public GameObject flagsContainer;
    public AudioSource audio;



    void Awake()
    {
        ended = false;
        finishedGame = false;

        pointstoWin = flagsContainer.transform.childCount;
        GameControl.instance.StartedGame();

        WinPanel = GameObject.Find("YouWinPanel").GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void AddPoints()
    {
        currentPoints++;
        // With >=, every point past the target repeats the finish call.
        if(currentPoints >= pointstoWin)
        {
            ended = true;
            finishedGame = true;
            win();
        }
    }

    void win()
    {
        GameControl.instance.FinishGame(false);
    }
}
