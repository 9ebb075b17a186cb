/*
 * Three-option quiz with narration. Start resets the static and GameControl end flags, fills the
 * options and heading from Questoes[0], and keeps Button disabled until every dialogue clip has
 * played in turn. Each clicked option is compared with Certo. A right answer moves to the next
 * question, restores the option colours and plays that question's clip; on the last question,
 * finishedGame is set on GameControl after 2.5 seconds. A wrong answer plays the wrong sound and
 * marks that option.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class NewCtrlQuestions : MonoBehaviour
{
    public static bool finishedGame = false;
    public static bool ended = false;

    private bool Ended = false;
    private int index = 0;
    private int Etapa = 0;

    #region TestarRespostas

    public AudioSource audioSource;
    public AudioSource audioAcertos;
    public AudioSource audioCompleto;
    /// <summary>
    /// audioClips holds one clip per question, indexed by Etapa. audiosDialogo is played in order
    /// before the button unlocks.
    /// </summary>
    public AudioClip[] audioClips;
    public AudioClip[] audiosDialogo;

    public AudioClip correct;
    public AudioClip wrong;

    #endregion

    #region Aterar Perguntas

    [System.Serializable]
    public class Opcao
    {
        public string Questao1;
        public string Questao2;
        public string Questao3;
        public string Enunciado;
        public string Certo;
    }

    public List<Opcao> Questoes;
    #endregion

    #region Atribuir as perguntas

    private Text Op1;
    private Text Op2;
    private Text Op3;
    private Text Enunciado;

    private Image imgOp_01;
    private Image imgOp_02;
    private Image imgOp_03;

    #endregion

    private Button button;

    private Animator WinPanel;
    private Animator LostPanel;
    private Animator MainAnime;
    void Start()
    {
        ended = false;
        finishedGame = false;
        GameControl gameControl = GameObject.Find("GameControl").GetComponent<GameControl>();
        gameControl.ended = false;
        gameControl.finishedGame = false;
        gameControl.failedGame = false;
        imgOp_01 = GameObject.Find("Op1").GetComponent<Image>();
        imgOp_02 = GameObject.Find("Op2").GetComponent<Image>();
        imgOp_03 = GameObject.Find("Op3").GetComponent<Image>();
        
        Op1 = GameObject.Find("TextOp1").GetComponent<Text>();
        Op2 = GameObject.Find("TextOp2").GetComponent<Text>();
        Op3 = GameObject.Find("TextOp3").GetComponent<Text>();
        button = GameObject.Find("Button").GetComponent<Button>();
        // The button stays off until playAudioSequentially finishes the dialogue.
        button.interactable = false;
        Enunciado = GameObject.Find("Enunciado").GetComponent<Text>();
        Op1.text = Questoes[Etapa].Questao1;
        Op2.text = Questoes[Etapa].Questao2;
        Op3.text = Questoes[Etapa].Questao3;
        Enunciado.text = Questoes[Etapa].Enunciado;

        // Start only assigns the first question's clip; later questions play their clip in
        // VerificaResposta.
        audioSource.clip = audioClips[Etapa];
        StartCoroutine(playAudioSequentially());
    }

    public void VerificaResposta(Text Answer)
    {
        if (!Ended)
        {
            Text valueAnswer = Answer.gameObject.GetComponentInChildren<Text>();
            if (valueAnswer.text == Questoes[Etapa].Certo)
            {
                // On the last question only the delayed endgame runs.
                if (Etapa + 1 == Questoes.Count)
                {
                    StartCoroutine(endgame(2.5f));
                }
                else
                {
                    CorrectSound();
                    Etapa++;
                    Op1.text = Questoes[Etapa].Questao1;
                    // Resetting the colours undoes the red tint and the white "Wrong" text left by
                    // earlier wrong clicks.
                    Op1.color = Color.black;
                    imgOp_01.color = Color.white;
                    Op2.text = Questoes[Etapa].Questao2;
                    Op2.color = Color.black;
                    imgOp_02.color = Color.white;
                    Op3.text = Questoes[Etapa].Questao3;
                    Op3.color = Color.black;
                    imgOp_03.color = Color.white;
                    Enunciado.text = Questoes[Etapa].Enunciado;

                    audioSource.clip = audioClips[Etapa];
                    audioSource.Play();

                }
            }
            else
            {
                WrongSound();
                // The passed Text is tinted red, then the found Text (the same one if Answer holds
                // it) shows "Wrong" in white. The option stays like this until the next question
                // resets it.
                Answer.color = new Color(0.9245283f, 0.2660199f, 0.2660199f, 1f);
                valueAnswer.text = "Wrong";
                valueAnswer.color = Color.white;
            }
        }
    }

    void win()
    {
        GameControl gameControl = GameObject.Find("GameControl").GetComponent<GameControl>();
        gameControl.finishedGame = true;
    }

    void Lost()
    {
        GameControl gameControl = GameObject.Find("GameControl").GetComponent<GameControl>();
        gameControl.failedGame = true;
    }

    IEnumerator endgame(float wait)
    {
        yield return new WaitForSeconds(wait);
        win();
    }
    void CorrectSound()
    {
        // Feedback uses audioAcertos, which leaves audioSource's question clip and audioCompleto's
        // dialogue untouched.
        audioAcertos.clip = correct;
        audioAcertos.Play();
    }

    void WrongSound()
    {
        audioAcertos.clip = wrong;
        audioAcertos.Play();
    }

    /// <summary>
    /// Waits one frame, then plays each dialogue clip and checks isPlaying every frame until it
    /// ends before starting the next.
    /// </summary>
    IEnumerator playAudioSequentially()
    {
            yield return null;
            //iterar a lista de audios
            for (int i = 0; i < audiosDialogo.Length; i++)
            {
                //setando a musica
                audioCompleto.clip = audiosDialogo[i];
                //tocando a audio
                audioCompleto.Play();
                //esperar tocar o audio inteiro
                while (audioCompleto.isPlaying)
                {
                    yield return null;
                }
            }
        button.interactable = true;
    }
}
