/*
 * Runs a dialogue multiple-choice quiz in one of two modes chosen by Game11. Awake finds four
 * option Texts and the prompt by name, fills them from the first Questoes entry, and clears the
 * GameControl flags. Without Game11 it also narrates audiosDialogo, which Audio can restart. With
 * Game11 the narration button is hidden, a second Text found as "Final" shows part of the prompt,
 * and enunciados2s supplies alternate lines. Each correct answer advances Etapa and refills the
 * options and prompt. The last correct answer sets Ended and marks GameControl finished,
 * immediately under Game11 and after one second otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class L9Ctrl : MonoBehaviour
{
    /// <summary>
    /// 6/10/2020
    /// Esse é o cara que controla tudo do JOGO 9 da estação WHAT --> (Dialogos).
    /// </summary>
    private Text op1,op2,op3,op4,Enunciado, bend;
    public AudioSource audioAcertos, audioCompleto;
    public AudioClip[] audiosDialogo;
    public AudioClip correct, wrong;
    public bool Game11 = false;
    public GameObject btnaudio;

    private int Etapa = 0;

    /// <summary>
    /// Color channels are floats, so += with this value leaves RGB unchanged and adds 255 to alpha,
    /// which makes the result at least fully opaque.
    /// </summary>
    private Color defaultA = new Color(0,0,0,255);


    private bool Ended = false;
    private Coroutine dialogo;

    private void Awake()
    {
        op1 = GameObject.Find("TextOp1").GetComponent<Text>();
        op2 = GameObject.Find("TextOp2").GetComponent<Text>();
        op3 = GameObject.Find("TextOp3").GetComponent<Text>();
        op4 = GameObject.Find("TextOp4").GetComponent<Text>();
       
        Enunciado = GameObject.Find("Enunciado").GetComponent<Text>();

        if(Game11)
        {
            bend = GameObject.Find("Final").GetComponent<Text>();
          

            btnaudio.SetActive(false);
            op1.text = Questoes[Etapa].Op1;
            op2.text = Questoes[Etapa].Op2;
            op3.text = Questoes[Etapa].Op3;
            op4.text = Questoes[Etapa].Op4;

            // In Game11 mode the main prompt starts with the first alternate line, and the first
            // entry's Enunciado goes into the Final Text.
            Enunciado.text = enunciados2s[0].Enunciado2;
            Enunciado.color = enunciados2s[0].cenun;
            Enunciado.color += defaultA; // Reaparece enunciado verdadeiro com a cor amarela.

            bend.text = Questoes[Etapa].Enunciado;
        }
        else
        {
            

            op1.text = Questoes[Etapa].Op1;
            op2.text = Questoes[Etapa].Op2;
            op3.text = Questoes[Etapa].Op3;
            op4.text = Questoes[Etapa].Op4;

            Enunciado.color += defaultA; // Reaparece enunciado verdadeiro com a cor amarela.
            Enunciado.text = Questoes[Etapa].Enunciado;
            Enunciado.color = Questoes[Etapa].cenn;
            // The handle is kept so Audio can stop this sequence before starting it again. In
            // Game11 mode no sequence starts and the button is hidden.
            dialogo = StartCoroutine(playAudioSequentially());

        }


        GameControl gameControl = GameObject.Find("GameControl").GetComponent<GameControl>();
        gameControl.ended = false;
        gameControl.finishedGame = false;
        gameControl.failedGame = false;
    }

    public void VerificaResposta(Text Answer)
    {
        if (!Ended)
        {
            
            Text playerAnswer = Answer.gameObject.GetComponentInChildren<Text>();
            if (playerAnswer.text == Questoes[Etapa].Certo)
            {
                // Ended is set before the win delay, so clicks during that delay are ignored.
                if (Etapa + 1 == Questoes.Count)
                {
                    CorrectSound();
                    Ended = true;
                    if(Game11)
                    {
                        win();
                    }
                    else
                    {             
                        StartCoroutine(endgame(1f));
                    }
                    
                }
                else
                {
                    CorrectSound();
                    Etapa++;

                    // Each option's color is reset to black, which undoes the white left by an
                    // earlier wrong answer on any of these labels.
                    op1.text = Questoes[Etapa].Op1;
                    op1.color = Color.black;
                    op2.text = Questoes[Etapa].Op2;
                    op2.color = Color.black;
                    op3.text = Questoes[Etapa].Op3;
                    op3.color = Color.black;
                    op4.text = Questoes[Etapa].Op4;
                    op4.color = Color.black;

                    if(Game11)
                    {
                        // On the last entry the Final Text takes the second alternate line; on
                        // earlier entries it is cleared.
                        if(Game11 && Etapa+1 == Questoes.Count)
                        {
                            Enunciado.text = Questoes[Etapa].Enunciado;
                            Enunciado.color = Questoes[Etapa].cenn;

                            bend.text = enunciados2s[1].Enunciado2;
                            bend.color = enunciados2s[1].cenun;

                            // The alpha is raised after the color assignments, so both prompts
                            // stay opaque even when their stored colors have zero alpha.
                            Enunciado.color += defaultA;
                            bend.color += defaultA;
                        }
                        else
                        {
                            Enunciado.color += defaultA; // Reaparece enunciado antigo em amarelo...
                            Enunciado.text = Questoes[Etapa].Enunciado;
                            Enunciado.color = Questoes[Etapa].cenn;

                            bend.text = ""; // Final... de um Enunciado incompleto do Game10

                        }
                       
                    }
                    else
                    {
                        Enunciado.color += defaultA; // Reaparece enunciado antigo em amarelo...
                        Enunciado.text = Questoes[Etapa].Enunciado;
                        Enunciado.color = Questoes[Etapa].cenn;
                    }
                }
            }
            else
            {
                WrongSound();
                // The relabel to "Wrong" stops this option from matching Certo until a correct
                // answer refills the options.
                Answer.color = new Color(0.9245283f, 0.2660199f, 0.2660199f, 1);
                playerAnswer.text = "Wrong";
                playerAnswer.color = Color.white;
            }
        }
    }

    /// <summary>
    /// Looks up GameControl by name and sets only finishedGame.
    /// </summary>
    private void win()
    {
        GameControl gameControl = GameObject.Find("GameControl").GetComponent<GameControl>();
        gameControl.finishedGame = true;
    }

    IEnumerator endgame(float wait)
    {
        yield return new WaitForSeconds(wait);
        win();
    }

    private void CorrectSound()
    {
        audioAcertos.clip = correct;
        audioAcertos.Play();
    }

    private void WrongSound()
    {
        audioAcertos.clip = wrong;
        audioAcertos.Play();
    }

    /// <summary>
    /// One question: four option labels, the expected label Certo, the prompt, and its text color
    /// cenn.
    /// </summary>
    [System.Serializable]
    public class Opcao
    {
        public string Op1;
        public string Op2;
        public string Op3;
        public string Op4;
        public string Certo;
        public string Enunciado;
        public Color cenn;
    }
    
    /// <summary>
    /// An alternate prompt line and its color. Game11 reads index 0 in Awake and index 1 on the
    /// last entry, so it needs at least two entries.
    /// </summary>
    [System.Serializable]
    public class Enunciados2
    {
        public string Enunciado2;
        public Color cenun;
    }

    public List<Opcao> Questoes;

    public List<Enunciados2> enunciados2s;

    public void Audio()
    {
        StopCoroutine(dialogo);
        dialogo = StartCoroutine(playAudioSequentially());
    }

    /// <summary>
    /// Waits one frame, then plays each clip on audioCompleto in order, polling each frame until
    /// the current clip stops before starting the next.
    /// </summary>
    IEnumerator playAudioSequentially()
    {

        yield return null;

         //1.Loop through each AudioClip
         for (int i = 0; i < audiosDialogo.Length; ++i)
         {
             //2.Assign current AudioClip to audiosource
            audioCompleto.clip = audiosDialogo[i];

             //3.Play Audio
             audioCompleto.Play();
    
             //4.Wait for it to finish playing
             while (audioCompleto.isPlaying)
             {
                  yield return null;
             }
         }
 
    }

}
