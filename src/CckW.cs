/*
 * Drives a dress-the-mannequin game in five stages, where each correct placement reported by
 * CtrlMSRoupas adds a point. At 2, 4, 6 and 8 points, a two-second wait destroys the current
 * stage, shows the next heading from nomes and activates the next stage. At 4 points it also swaps
 * the mannequin sprite. At 10 points the game is reported finished to GameControl.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CckW : MonoBehaviour
{

    /// <summary>
    /// Static flags, reset in Start so that a reloaded scene starts clear.
    /// </summary>
    public static bool finishedGame = false;
    public static bool ended = false;
    private int index = 0;
    private int pointstoWin;
    private int currentPoints;

    [System.Serializable]
    public class Sprites
    {
        public Sprite Maneqq;
    }

    [System.Serializable]
    public class Nomes
    {
        public string Roupa;

    }

    private AudioSource audio;

    private Text enunciado;
    public AudioClip correct;
    public AudioClip wrong;
    public GameObject stage1;
    public GameObject stage2;
    public GameObject stage3;
    public GameObject stage4;
    public GameObject stage5;

    public SpriteRenderer imagem;
    public List<Nomes> nomes;
    public List<Sprites> sprites;

    Coroutine running;






    void Updadte()
    {
        if (currentPoints == pointstoWin)
        {
            win();
        }
    }

    private void Start()
    {
        ended = false;
        finishedGame = false;
        audio = GameObject.Find("Imagem").GetComponent<AudioSource>();
        // Both the sound source and the mannequin sprite live on the object named Imagem.
        imagem = GameObject.Find("Imagem").GetComponent<SpriteRenderer>();
        enunciado = GameObject.Find("Enunciado").GetComponent<Text>();
        currentPoints = 0;
        pointstoWin = 10;
        GameControl.instance.StartedGame();
    }

    IEnumerator espera(float wait)
    {
        yield return new WaitForSeconds(wait);
        Debug.Log("a");
        // The count is read after the wait, so the branch reflects the points at the moment of
        // resuming. nomes needs four entries and sprites at least one.
        if (currentPoints == 2)
        {
            Destroy(stage1);
            enunciado.text = nomes[0].Roupa;
            stage2.SetActive(true);
        }
        else if (currentPoints == 4)
        {
            Destroy(stage2);
            enunciado.text = nomes[1].Roupa;
            imagem.sprite = sprites[0].Maneqq;
            stage3.SetActive(true);
        }
        else if (currentPoints == 6)
        {
            Destroy(stage3);
            enunciado.text = nomes[2].Roupa;
            stage4.SetActive(true);
        }
        else if (currentPoints == 8)
        {
            Destroy(stage4);
            enunciado.text = nomes[3].Roupa;
            stage5.SetActive(true);
        }
        else if (currentPoints == pointstoWin)
        {
            win();
        }

        running = null;
    }

    public void AddPoints()
    {
        currentPoints++;
        Debug.Log(currentPoints);

        // A new point stops any pending stage change before deciding whether to start another.
        // Only counts 2, 4, 6, 8 and 10 start one.
        if (running != null)
        {
            StopCoroutine(running);
            running = null;
        }

        if (currentPoints == 2)
        {
            running = StartCoroutine(espera(2f));
        }
        else if (currentPoints == 4)
        {
            running = StartCoroutine(espera(2f));
        }
        else if (currentPoints == 6)
        {
            running = StartCoroutine(espera(2f));
        }
        else if (currentPoints == 8)
        {
            running = StartCoroutine(espera(2f));
        }
        else if (currentPoints == pointstoWin)
        {
            // The last stage ends with no wait.
            running = StartCoroutine(espera(0f));
        }
    }

    void win()
    {
        GameControl.instance.FinishGame(false);
    }


    public void CorrectSound()
    {
        audio.clip = correct;
        audio.Play();
    }

    public void WrongSound()
    {
        audio.clip = wrong;
        audio.Play();
    }
}
