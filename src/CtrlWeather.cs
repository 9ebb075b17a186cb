/*
 * Runs a dropdown quiz in which each Questoes entry pairs a prompt with its expected answer. Awake
 * finds the UI by name, shows the first prompt and tells GameControl the game has started. A
 * correct selection advances at once while a green overlay fades in and out and then resets the
 * dropdown. The last correct selection sets Ended and finishes the game through GameControl.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CtrlWeather : MonoBehaviour
{

    public Text dropdown;
    public AudioSource audio;
    public Text enunciado;
    public AudioClip correct, wrong;
    private int Etapa = 0;

    private bool Ended = false;

    // Create List, create Class --> Each one is a question..
    [System.Serializable]
    public class Opcao
    {
        public string enunciado;
        public string certo;
    }
    public List<Opcao> Questoes;

    public GameObject objCanvasWait;
    public Dropdown dropAnswers;

    private void Awake()
    {

        dropdown = GameObject.Find("Dropdown").GetComponent<Text>();

        enunciado = GameObject.Find("Enunciado").GetComponent<Text>();
        enunciado.text = Questoes[Etapa].enunciado;
    
        GameControl.instance.StartedGame();
    }

    public void VerificaResposta(Text Answer)
    {
        if(!Ended)
        {
            Text playerAnswer = Answer.gameObject.GetComponentInChildren<Text>();
            
            if(playerAnswer.text == Questoes[Etapa].certo)
            {
                if(Etapa +1 == Questoes.Count)
                {                    
                    CorrectSound();
                    Ended = true;
                    GameControl.instance.FinishGame(false);
                }
                else
                {
                    CorrectSound();

                    StartCoroutine(CorrectAnime());

                    // Etapa advances immediately, while the overlay is still animating.
                    Etapa++;
                    enunciado.text = Questoes[Etapa].enunciado;
                }
            }     
            else
            {
                // An empty selected text plays no sound.
                if(playerAnswer.text.Length > 0)
                {
                    WrongSound();
               }
             }
        }   
    }

    IEnumerator CorrectAnime()
    {   
        objCanvasWait.SetActive(true);

        yield return new WaitForEndOfFrame();
        Image imgAnime = objCanvasWait.GetComponentInChildren<Image>();

        float timee = 0;
        // timee rises by three per second, so each fade lasts about a third of a second. Alpha is
        // timee / 4, so it peaks near 0.25.
        while(timee < 1.0f)
        {
            timee += Time.deltaTime*3;
            imgAnime.color = new Color(0.48f, 1.0f, 0.35f, timee / 4);
            yield return new WaitForEndOfFrame();
        }
        while(timee > 0)
        {
            timee -= Time.deltaTime*3;
            imgAnime.color = new Color(0.48f, 1.0f, 0.35f, timee/4);
            yield return new WaitForEndOfFrame();
        }

        // The dropdown returns to its first option only after the overlay has faded out.
        dropAnswers.value = 0;
        objCanvasWait.SetActive(false);
    }

    private void CorrectSound()
    {
        audio.clip = correct;
        audio.Play();
    }

    private void WrongSound()
    {
        audio.clip = wrong;
        audio.Play();
    }
}
