/*
 * Drives a tutorial screen. Start clears the static and GameControl finish flags and fires the
 * animator's DoAnime trigger. Action_Button fires that trigger again on each press, and
 * FinalButton marks the game as finished in GameControl.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TutorialMaterials : MonoBehaviour
{
    private int index = 0;
    public Animator WinPanel;
    public Animator ani_mate;
    public GameObject tutorial;
    public static bool finishedGame = false;
    public static bool ended = false;
    void Start()
    {
        index = 0;
        ended = false;
        finishedGame = false;

        GameControl gameControl = GameObject.Find ("GameControl").GetComponent<GameControl> ();

		// Clearing these flags lets a replay start clean even if an earlier run left them set.
		gameControl.ended = false;
		gameControl.finishedGame = false;
		gameControl.failedGame = false;

        ani_mate.SetTrigger("DoAnime");
    }

    public void Action_Button(){
        ani_mate.SetTrigger("DoAnime");
    }
    public void FinalButton() {
        win();
    }
    private void win() {
        GameControl gameControl = GameObject.Find ("GameControl").GetComponent<GameControl> ();
		gameControl.finishedGame = true;
    }
}
