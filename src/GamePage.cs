/*
 * Drives one minigame card. fakeStart fills the card's first two Text children from the game's
 * Info prefab and tints the circle and particles with the group's light colour; StartGame hands
 * the tag to the GameControl object; EndGame, called by GameControl, shows a win or loss message
 * and, on a win, restyles the card and plays its particles.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
#pragma warning disable 0219, 0649
public class GamePage : MonoBehaviour
{
    Animator thisAnime;
    GeneralScript.GroupColors groupthis;
    public Image circle;
    public ParticleSystem particles;
    public string tagGame;
    public string gameName;

    void Start() {
        thisAnime = GetComponent<Animator>();
    }
    public void generateRandomNumber()
    {
        // Integer Range excludes the upper bound, so SortNbr is 0 to 9.
        int random = UnityEngine.Random.Range(0, 10);

        thisAnime.SetInteger("SortNbr", random);
    }
    public void especialAnime()
    {
        thisAnime.SetBool("DoneEspecial", true);
    }

    public void fakeStart(GeneralScript.GroupColors colors)
    {
        Text[] texts = GetComponentsInChildren<Text>();

        Debug.Log(tagGame);
        GameInfo gameInfo = Resources.Load<GameObject>("Games/" + tagGame + "/Info").GetComponent<GameInfo>();
        // Relies on the order of GetComponentsInChildren: the first Text gets the name, the second
        // the description.
        texts[0].text = gameInfo.gameName;
        texts[1].text = gameInfo.gameDesc;

        circle.color = colors.clara;

        ParticleSystem.MainModule main = particles.main;
        // Same hue as the circle but at 15% alpha.
        main.startColor = new Color(colors.clara.r, colors.clara.g, colors.clara.b, 0.15f);
        groupthis = colors;
    }

    public void StartGame()
    {
        GameControl gameControl = GameObject.Find("GameControl").GetComponent<GameControl>();
        gameControl.StartGame(tagGame);
    }

    public void EndGame(bool won)
    {
        Text[] texts = GetComponentsInChildren<Text>();
        GameInfo gameInfo = Resources.Load<GameObject>("Games/" + tagGame + "/Info").GetComponent<GameInfo>();
        if (won)
        {
            // Strips the first "<<...>>" marker from the name: for "Quiz<<x>>", x is 4, ">>" is at
            // 7, so 7+2-4 = 5 characters are removed, leaving "Quiz".
            int x = gameName.IndexOf("<<");
            if(x >= 0)
            {
                gameName = gameName.Remove(x, gameName.IndexOf(">>")+2 - x);
            }
            texts[0].text = "Congratulations!";
            texts[1].text = "You completed the game " + gameName;

            ParticleSystem particleStars = transform.Find("WinParticles").GetComponent<ParticleSystem>();
            ParticleSystem particleConfetti = transform.Find("WinParticlesLoop").GetComponent<ParticleSystem>();

            particleStars.Play();
            particleConfetti.Play();


            Text txtName = transform.Find("Nome").GetComponent<Text>();
            Text txtDesc = transform.Find("Desc").GetComponent<Text>();

            Image btnRe = transform.Find("StartGame").GetComponent<Image>();

            txtName.color = Color.white;
            txtDesc.color = new Color(0.87f, 0.87f, 0.87f, 1f);
            btnRe.color = Color.white;
            btnRe.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);

            // Only alpha is forced to 1, keeping the background's existing RGB.
            Image fundo = transform.Find("Fundo").GetComponent<Image>();
            Color fundoColors = fundo.color;
            fundoColors.a = 1f;
            fundo.color = fundoColors;

        }
        else
        {
            texts[0].text = "Too bad";
            texts[1].text = "Better luck next time";

        }
    }
}
