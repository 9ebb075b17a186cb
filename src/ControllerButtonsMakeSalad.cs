/*
 * Drives the fruit-salad scene's ingredient menu and its ending. Start resets its own static flags
 * and the GameControl object's flags for a fresh round, and hides the second page of ingredient
 * buttons. btnAvancar and btnVoltar swap between the first page (banana, water, kiwi, orange,
 * mamao) and the second page (apple, lemon, morang, pera). EndGame fires the end animation and,
 * after four seconds, sets GameControl.finishedGame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ControllerButtonsMakeSalad : MonoBehaviour
{
    public GameObject btnbanana;
    public GameObject btnwater;
    public GameObject btnmamao;
    public GameObject btnkiwi;
    public GameObject btnorange;
    public GameObject btnapple;
    public GameObject btnlemon;
    public GameObject btnmorang;
    public GameObject btnpera;

    public GameObject btnavancar;
    public GameObject btnvoltar;

    /// <summary>
    /// Static fields outlive scene reloads, which is why Start resets them.
    /// </summary>
    public static bool finishedGame = false;
    public static bool ended = false;
    public Animator end_Anim;

    // Start is called before the first frame update
    void Start()
    {
        ended = false;
        finishedGame = false;
        CreateFruitMakeSalad.clickados = 0;

        // Find returns null when no object named "GameControl" exists.
        GameControl gameClient = GameObject.Find("GameControl").GetComponent<GameControl>();
        gameClient.ended = false;
        gameClient.finishedGame = false;
        gameClient.failedGame = false;

        // Page two and the back button start hidden; page one keeps whatever state the scene gives
        // it.
        btnvoltar.SetActive(false);
        btnapple.SetActive(false);
        btnlemon.SetActive(false);
        btnmorang.SetActive(false);
        btnpera.SetActive(false);
    }

    public void btnVoltar()
    {
        btnvoltar.SetActive(false);
        btnbanana.SetActive(true);
        btnwater.SetActive(true);
        btnkiwi.SetActive(true);
        btnorange.SetActive(true);
        btnmamao.SetActive(true);

        btnapple.SetActive(false);
        btnlemon.SetActive(false);
        btnmorang.SetActive(false);
        btnpera.SetActive(false);
        btnavancar.SetActive(true);
    }

    public void btnAvancar()
    {
        btnvoltar.SetActive(true);
        btnbanana.SetActive(false);
        btnwater.SetActive(false);
        btnkiwi.SetActive(false);
        btnorange.SetActive(false);
        btnmamao.SetActive(false);

        btnapple.SetActive(true);
        btnlemon.SetActive(true);
        btnmorang.SetActive(true);
        btnpera.SetActive(true);
        btnavancar.SetActive(false);
    }

    public void EndGame()
    {
        end_Anim.SetTrigger("Endgame");
        // WaitForSeconds uses scaled time, so a timeScale of 0 would hold the report back.
        StartCoroutine( espera(4));
    }

    void win()
    {
        GameControl gameClient = GameObject.Find("GameControl").GetComponent<GameControl>();
        gameClient.finishedGame = true;
    }

    IEnumerator espera(float wait)
    {
        yield return new WaitForSeconds(wait);
        win();
    }
}
