/*
 * Tracks lives and collected eggs and drives the HUD texts and the animator. Losing a life either
 * respawns the level after one second or, once lives fall below zero, finishes the game through
 * GameControl. GameStart releases the player to start running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EasterRun_Manager : MonoBehaviour
{
    private Animator anim;

    public Text eggTxt;
    public Text livesTxt;
    public Text oldTxt;

    public static EasterRun_Manager instance;

    ParticleSystem ps;

    int lives = 3;

    public int coins;

    public void Awake()
    {
        instance = this;

        anim = GetComponent<Animator>();

        // Requires an object named "Particle System" in the scene.
        ps = GameObject.Find("Particle System").GetComponent<ParticleSystem>();

        GameControl.instance.StartedGame();

        // Matches the starting value of lives, 3.
        livesTxt.text = "03X";
        oldTxt.text = "03X";
    }

    public void UpdateTxt()
    {
        // oldTxt shows the count from before the loss, lives + 1, next to the current count.
        int tempL = lives + 1;

        // The "00" format pads to two digits, so 2 becomes "02X".
        livesTxt.text = lives.ToString("00") + "X";
        oldTxt.text = tempL.ToString("00") + "X";
    }

    public void GameStart()
    {
        EasterRun_Player.instance.Liberate();
    }

    public void AddCoin(Transform pos = null)
    {
        if (pos != null)
        {
            // Moves the single shared particle system to the collected egg's position before
            // playing it.
            ps.transform.position = pos.position;
            ps.Play();
        }

        coins++;

        // Padded to five digits, so 12 becomes "00012".
        eggTxt.text = coins.ToString("00000");

        anim.SetTrigger("AddEgg");
    }

    public void LoseHealth()
    {
        lives--;

        // Starting from 3, deaths one to three leave 2, 1 and 0 and respawn. The fourth death
        // gives -1 and ends the game.
        if (lives >= 0)
        {
            int tempL = lives + 1;

            StartCoroutine(WaitToRespawn());

            anim.SetTrigger("Death");
            oldTxt.text = tempL.ToString("00") + "X";
        }
        else
        {
            GameControl.instance.FinishGame(false);
        }
    }

    IEnumerator WaitToRespawn()
    {
        yield return new WaitForSeconds(1f);

        // The chunks are reset before the player is placed back at the start.
        EasterRun_ChunkMaster.instance.Respawn();

        EasterRun_Player.instance.Respawn();
    }
}
