/*
 * Runs a staged quiz over Questoes, indexed by Etapa. Start finds the UI by name, clears the
 * static and GameControl flags, and shows the first question's images. VerificaResposta compares
 * the clicked label with Certo. A correct answer plays the correct cue, then after one second
 * plays the question clip, and either advances after four seconds or, on the last question, marks
 * GameControl finished after one second. The stage1 to stage6 objects are switched as Etapa moves
 * from 0 to 5.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CtrlEstacoes : MonoBehaviour
{

    int index = 0;

    // 31/10/2020 - Essas duas variaveis abaixo é para o JOJO, o jogador conseguiu completar o jogo ou terminou o tempo
    public static bool finishedGame = false;
    public static bool ended = false;

    public GameObject stage1, stage2, stage3, stage4, stage5, stage6;
    private int pointstoWin, Etapa, currentPoints;

    // Variaveis do Sistema Antigo
    AudioSource audio;
    public Text enunciado, weatherTitle;
    public AudioClip correct, wrong;
    public Image bg, imagem;

    // Create List, create Class --> Each one is a question..
    [System.Serializable]
    public class Opcao
    {
        public string Enunciado;
        public string Certo;
        public string weather;
        public Sprite person;
        public Sprite bg;
        public AudioClip audio;
    }
    public List<Opcao> Questoes;

    // Use this for initialization
    void Start()
    {

        // Static fields persist across scene loads, so they are cleared again on each Start.
        ended = false;
        finishedGame = false;

        // audio and imagem both come from the People1 object.
        audio = GameObject.Find("People1").GetComponent<AudioSource>();
        bg = GameObject.Find("bg").GetComponent<Image>();
        imagem = GameObject.Find("People1").GetComponent<Image>();
        enunciado = GameObject.Find("Enunciado").GetComponent<Text>();
        weatherTitle = GameObject.Find("Enunciados").GetComponent<Text>();

        GameControl gameControl = GameObject.Find("GameControl").GetComponent<GameControl>();
        gameControl.ended = false;
        gameControl.finishedGame = false;
        gameControl.failedGame = false;

        // 31/10/2020
        currentPoints = 0;
        pointstoWin = 7;

        // Peguei tudo isso no Update para aumentar a performance.
        bg.sprite = Questoes[Etapa].bg;
        imagem.sprite = Questoes[Etapa].person;
       
    }

    public void VerificaResposta(Text Answer)
    {
        if(!ended)
        {
            // GetComponentInChildren checks Answer's own object first, so this returns Answer
            // itself when that object holds the Text.
            Text playerAnswer = Answer.gameObject.GetComponentInChildren<Text>();
            
            if(playerAnswer.text == Questoes[Etapa].Certo)
            {
                // Etapa + 1 == Count marks the last question; with six questions, for example,
                // that is Etapa 5.
                if(Etapa + 1 == Questoes.Count)
                {
                    enunciado.text = Questoes[Etapa].Enunciado;
                    CorrectSound();
                    StartCoroutine(resposta(1));
                    StartCoroutine(win(1));
                }
                else
                {
                    enunciado.text = Questoes[Etapa].Enunciado;
                    // Relabelling the clicked button means clicking it again during the
                    // four-second wait no longer matches Certo.
                    playerAnswer.text = "Respondido";

                    // resposta waits one second, so the correct cue plays first before the same
                    // AudioSource switches to the question clip.
                    StartCoroutine(resposta(1));
                    CorrectSound();
                    StartCoroutine(AvancaEtapa(4.0f));
                }
            }     
            else
            {
                // resposta errada

                WrongSound();
            }
        }   
    }

    /// <summary>
    /// After the delay, Etapa advances, the prompt resets and the background changes. For Etapa 1
    /// through 5 it also hides the previous stage object, shows the next one, and updates the
    /// person sprite and weatherTitle.
    /// </summary>
    IEnumerator AvancaEtapa(float time)
    {
        yield return new WaitForSeconds(time);

        Etapa++;
        enunciado.text = "I wear ___________";
        bg.sprite = Questoes[Etapa].bg;


        if (Etapa == 1)
        {
            imagem.sprite = Questoes[Etapa].person;
            bg.sprite = Questoes[Etapa].bg;
            stage1.SetActive(false);
            stage2.SetActive(true);

            weatherTitle.text = Questoes[Etapa].weather;
        }
        
        if(Etapa == 2)
        {
            imagem.sprite = Questoes[Etapa].person;
            bg.sprite = Questoes[Etapa].bg;

            stage2.SetActive(false);
            stage3.SetActive(true);
            
            weatherTitle.text = Questoes[Etapa].weather;
        }
        
        if(Etapa == 3)
        {
            imagem.sprite = Questoes[Etapa].person;
            bg.sprite = Questoes[Etapa].bg;

            stage3.SetActive(false);
            stage4.SetActive(true);
            
            weatherTitle.text = Questoes[Etapa].weather;
        }
        
        if(Etapa == 4)
        {
            imagem.sprite = Questoes[Etapa].person;
            bg.sprite = Questoes[Etapa].bg;

            stage4.SetActive(false);
            stage5.SetActive(true);
            
            weatherTitle.text = Questoes[Etapa].weather;
        }
        
        if(Etapa == 5)
        {
            imagem.sprite = Questoes[Etapa].person;
            bg.sprite = Questoes[Etapa].bg;

            stage5.SetActive(false);
            stage6.SetActive(true);
            
            weatherTitle.text = Questoes[Etapa].weather;
        }
    }

    /// <summary>
    /// Looks up GameControl by name after the delay and sets only finishedGame.
    /// </summary>
    IEnumerator win(int time)
    {
        yield return new WaitForSeconds(time);
        GameControl gameControl = GameObject.Find("GameControl").GetComponent<GameControl>();
        gameControl.finishedGame = true;
    }

    public void CorrectSound()
    {
        audio.clip = correct;
        audio.Play();
    }

    /// <summary>
    /// Etapa is read after the one-second wait. AvancaEtapa waits four seconds, so the clip still
    /// belongs to the answered question.
    /// </summary>
    IEnumerator resposta(int time)
    {
        yield return new WaitForSeconds(time);
        audio.clip = Questoes[Etapa].audio;
        audio.Play();
    }

    public void WrongSound()
    {
        audio.clip = wrong;
        audio.Play();
    }
    
}
