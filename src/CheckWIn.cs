/*
 * Counts points in the word game and declares a win four seconds after the fourth. Awake clears
 * the static flags and those on the GameControl object found by name. It also sets the target to 4
 * regardless of the inspector value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



public class CheckWIn : MonoBehaviour
{
    public int pointstoWin;
    public int currentPoints;

    public GameObject flagsContainer;
    public GameObject tutorial;

    int index = 0;

    public static bool finishedGame = false;
    public static bool ended = false;


    void Awake()
    {

        ended = false;
        finishedGame = false;


        pointstoWin = 4;
        Debug.Log(pointstoWin);

        GameControl gameControl = GameObject.Find("GameControl").GetComponent<GameControl>();
        gameControl.ended = false;
        gameControl.finishedGame = false;
        gameControl.failedGame = false;
    }

    public void AddPoints()
    {
        currentPoints++;
        // Equality fires the delayed win exactly once; points past 4 don't repeat it.
        if (currentPoints == pointstoWin)
        {
            StartCoroutine(espera(4f));
        }
    }

    void win()
    {
        GameControl gameControl = GameObject.Find("GameControl").GetComponent<GameControl>();
        gameControl.finishedGame = true;
    }

    void Lost()
    {
        GameControl gameControl = GameObject.Find("GameControl").GetComponent<GameControl>();
        gameControl.failedGame = true;
    }



    public void FinalButton()
    {
        Destroy(tutorial);
    }


    IEnumerator espera(float wait)
    {
        yield return new WaitForSeconds(wait);
        win();
    }


}
