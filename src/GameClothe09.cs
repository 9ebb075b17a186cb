/*
 * Runs a two-stage clothing-pick game whose stage is the Animator integer "etapa", either 0 or 1.
 * Awake starts narrating the first stage's clips in order and tells GameControl the game has
 * started. Child GameClothe09Objs call VerificaResposta with their text. A match raises that
 * stage's counter, blacks out the object and updates its score label, and 11 correct picks across
 * both stages finish the game. ChangeEtapa flips the stage and ButtonReplay restarts narration;
 * both stop the running sequence first, so only one sequence drives audioEnun.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameClothe09 : MonoBehaviour
{

    public Text Enunciado;

    //button sound
    public AudioSource audioAcertos, audioEnun;
   
    //audioClips
    public AudioClip[] audiosDialogo;
    public AudioClip[] dialogo2;

    public AudioClip correct, wrong;

    private bool Ended = false;
    /// <summary>
    /// Handle of the current narration coroutine, stopped before each replacement.
    /// </summary>
    Coroutine running;

    // Create List, create Class --> Each one is a question..
    [System.Serializable]
    public class Opcao
    {
        public string Certo;
    }
    public List<Opcao> Questoes;

    private int acertosEtapa1, acertosEtapa2;
    private bool wonEtapa1, wonEtapa2;

    private void Awake()
    {
        running = StartCoroutine(playAudioSequentially());

        GameControl.instance.StartedGame();
    }

    public void ButtonReplay()
    {
        StopCoroutine(running);
        int etapa = GetComponent<Animator>().GetInteger("etapa");
        if(etapa == 0)
        {
            running = StartCoroutine(playAudioSequentially());
        }
        else
        {
            running = StartCoroutine(playAudioSequentially2());
        }
        
    }
 

    public void VerificaResposta(string Answer, GameClothe09Objs obj)
    {
        if (!Ended)
        {
            int etapa = GetComponent<Animator>().GetInteger("etapa");
            // Questoes is indexed by stage and holds one expected string per stage, so every
            // object whose text matches counts as a correct pick.
            if (Answer == Questoes[etapa].Certo)
            {
                switch(etapa)
                {
                    case 0:
                        acertosEtapa1++;
                        break;
                    case 1:
                        acertosEtapa2++;
                        break;
                }

                // Stage totals of 6 and 5, matching the score labels, add up to 11. The winning
                // pick skips SetRight and the label update.
                if (acertosEtapa1 + acertosEtapa2 >= 11)
                {
                    CorrectSound();
                    win();
                }
                else
                {

                    // SetRight disables the button, so the same object cannot be counted twice.
                    obj.SetRight();
                    CorrectSound();


                    switch (etapa)
                    {
                        case 0:
                            // The score label is found by name on each update; for example, the
                            // third correct pick in stage 0 shows "3 / 6".
                            GameObject.Find("Acertos 1").GetComponent<Text>().text = acertosEtapa1 + " / 6";
                            break;
                        case 1:
                            GameObject.Find("Acertos 2").GetComponent<Text>().text = acertosEtapa2 + " / 5";
                            break;
                    }

    

                      
                }
            }
            else
            {

                WrongSound();

                obj.SetWrong();
            }
        }
    }

    public void ChangeEtapa()
    {
        StopCoroutine(running);
        int etapa = GetComponent<Animator>().GetInteger("etapa");
        if (etapa == 0)
        {
            GetComponent<Animator>().SetInteger("etapa", 1);
            running = StartCoroutine(playAudioSequentially2());
        }
        else
        {
            GetComponent<Animator>().SetInteger("etapa", 0);
           running = StartCoroutine(playAudioSequentially());
            
        }
        
    }

    private void win()
    {
        GameControl.instance.FinishGame(false);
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

    IEnumerator playAudioSequentially()
    {

          yield return null;

          //1.Loop through each AudioClip
          for (int i = 0; i < audiosDialogo.Length; ++i)
          {
              //2.Assign current AudioClip to audiosource
             audioEnun.clip = audiosDialogo[i];
 
              //3.Play Audio
              audioEnun.Play();
     
              //4.Wait for it to finish playing
              while (audioEnun.isPlaying)
              {
                   // Stopping this coroutine does not stop audioEnun; the next sequence's Play
                   // replaces the clip.
                   yield return null;
              }
          }
 
     }

    /// <summary>
    /// The same loop as playAudioSequentially, run over dialogo2 for stage 1.
    /// </summary>
    IEnumerator playAudioSequentially2()
    {

        yield return null;

        //1.Loop through each AudioClip
        for (int i = 0; i < dialogo2.Length; ++i)
        {
            //2.Assign current AudioClip to audiosource
            audioEnun.clip = dialogo2[i];

            //3.Play Audio
            audioEnun.Play();

            //4.Wait for it to finish playing
            while (audioEnun.isPlaying)
            {
                yield return null;
            }
        }

    }

}
