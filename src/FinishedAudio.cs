/*
 * Works on the scene object named GameControl: on Start it clears that object's ended,
 * finishedGame and failedGame flags, and win sets finishedGame to true.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FinishedAudio : MonoBehaviour
{
    private void Start()
    {
        GameControl control = GameObject.Find("GameControl").GetComponent<GameControl>();
        control.ended=false;
        control.finishedGame = false;
        control.failedGame = false;
    }

    void Update()
    {
       
    }

    /// <summary>
    /// The object is looked up again on each call, so this uses whichever GameControl exists at
    /// that moment.
    /// </summary>
    public void win(){
        GameControl control = GameObject.Find("GameControl").GetComponent<GameControl>();
        control.finishedGame = true;
    }
}
