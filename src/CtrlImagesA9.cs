/*
 * Runs an image quiz in which each Questoes entry gives four option labels, the expected label and
 * a sprite. Start finds the four option Texts and the Image by name, fills the options from the
 * first entry, and clears the GameControl flags. A correct answer advances immediately, rewriting
 * the labels and the sprite; on the last entry it marks GameControl finished after one second. A
 * wrong answer plays the wrong cue and relabels the clicked option.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// 04/10/2020 - Slice e chamado de figura

public class CtrlImagesA9 : MonoBehaviour
{

    private Text op1;
    private Text op2;
    private Text op3;
    private Text op4;

    // coisas do audio
    public AudioSource audio;
    private Image imagem;
    public AudioClip correct, wrong;

    private int Etapa = 0;

    private bool Ended = false;

    // Create List, create Class --> Each one is a question..
    [System.Serializable]
    public class Opcao
    {
        public string OP1;
        public string OP2;
        public string OP3;
        public string OP4;
        public string Certo;
        public Sprite sprite;
    }
    public List<Opcao> Questoes;


    private void Start()
    {

        op1 = GameObject.Find("TextOp1").GetComponent<Text>();
        op2 = GameObject.Find("TextOp2").GetComponent<Text>();
        op3 = GameObject.Find("TextOp3").GetComponent<Text>();
        op4 = GameObject.Find("TextOp4").GetComponent<Text>();
        imagem = GameObject.Find("Image").GetComponent<Image>();

        op1.text = Questoes[Etapa].OP1;
        op2.text = Questoes[Etapa].OP2;
        op3.text = Questoes[Etapa].OP3;
        op4.text = Questoes[Etapa].OP4;

        // Start uses the static GameControl instance, while win looks the object up by name.
        GameControl gameControl = GameControl.instance;
        gameControl.ended = false;
        gameControl.finishedGame = false;
        gameControl.failedGame = false;
    }

    void Update()
    {

    }

    public void VerificaResposta(Text Answer)
    {
        if(!Ended)
        {
            // Answer's own object is searched first, so this is normally Answer.
            Text playerAnswer = Answer.gameObject.GetComponentInChildren<Text>();
            
            if(playerAnswer.text == Questoes[Etapa].Certo)
            {
                // This is the last entry; with four entries, for example, that is Etapa 3.
                if(Etapa +1 == Questoes.Count)
                {
                    CorrectSound();
                    StartCoroutine(win(1));
                }
                else
                {
                    CorrectSound();
                    Etapa++;

                    op1.text = Questoes[Etapa].OP1;
                    op2.text = Questoes[Etapa].OP2;
                    op3.text = Questoes[Etapa].OP3;
                    op4.text = Questoes[Etapa].OP4;
                    imagem.sprite = Questoes[Etapa].sprite;
                }
            }     
            else
            {
                WrongSound();
                // After relabelling, this option cannot match Certo. If it is one of the four
                // option Texts, the next correct answer overwrites it.
                playerAnswer.text = "Wrong";
            }
        }   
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

    IEnumerator win(int time)
    {
        yield return new WaitForSeconds(time);
        GameControl gameControl = GameObject.Find("GameControl").GetComponent<GameControl>();
        gameControl.finishedGame = true;
    }
}
