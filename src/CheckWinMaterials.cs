/*
 * Counts points from correctly placed items and moves a three-stage matching game along by point
 * thresholds. WaitForDownload waits for the shared resource finder, resets the static and
 * GameControl finish flags and hides the later stages. Update then checks currentPoints every
 * frame: 6 shows bag1, 7 switches to stage 2, 15 shows bag2, 16 switches to stage 3, and 17 or
 * more reveals the win button.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class CheckWinMaterials : MonoBehaviour
{
    private int pointstoWin;
    private int currentPoints;
    private int index = 0;
    public GameObject container;

    public GameObject tutorial;
    public GameObject stage1;
    public GameObject stage2;
    public GameObject stage3;
    public GameObject buttonWin;
    public GameObject bag1;
    public GameObject bag2;
    public int nmberItens;
    public static int stage;

    public Text textStage;

    /// <summary>
    /// Static, so it outlives scene reloads; WaitForDownload clears it and ended before each play.
    /// </summary>
    public static bool finishedGame = false;
    public static bool ended = false;
    private void Start() {
        StartCoroutine(WaitForDownload());
    }

    private IEnumerator WaitForDownload() {
        while (!GamesResourcesFinder.instance.gameReady) {
            yield return new WaitForEndOfFrame();
        }

        yield return new WaitForSeconds(0.2f);

        // debug reset

        index = 0;

        ended = false;
        finishedGame = false;

        GameControl gameControl = GameObject.Find ("GameControl").GetComponent<GameControl> ();

		gameControl.ended = false;
		gameControl.finishedGame = false;
		gameControl.failedGame = false;

        stage2.SetActive(false);
        stage3.SetActive(false);

        textStage = GameObject.Find("TxtStage").GetComponent<Text>();

        buttonWin.SetActive(false);
        bag1.SetActive(false);
    }

    void Update()
    {
        Debug.Log(currentPoints);
        // These checks rerun every frame, so while the count sits at 7 or 16 the matching stage
        // switch and text are reapplied each frame.
        if(currentPoints == 7)
        {
            bag2.SetActive(false);
            stage = 2;
            stage1.SetActive(false);
            stage2.SetActive(true);
            textStage.text = "MATCH THE SCHOOL SUPPLIES: Pencil, Pen, Sharpener, Stapler, Ruler, Eraser, Glue and Scissors";
        }
        else if(currentPoints == 16)
        {
            stage = 3;
            stage2.SetActive(false);
            stage3.SetActive(true);
            textStage.text = "My school Supplies";
        }
        else if(currentPoints >= 17){

            buttonWin.SetActive(true);
        }else if(currentPoints == 6)
        {
            bag1.SetActive(true);
        }else if(currentPoints == 15)
        {
            bag2.SetActive(true);
        }        
    }
    public void AddPoints() {
        // Called once per item that snaps into its target; each call moves the count one step
        // toward the thresholds in Update.
        currentPoints++;
    }
    public void win() {
        GameControl gameControl = GameObject.Find ("GameControl").GetComponent<GameControl> ();
		gameControl.finishedGame = true;
    }
    private void Lost(){
    }   
}
