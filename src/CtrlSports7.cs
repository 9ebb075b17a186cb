/*
 * A three-option quiz. Awake looks up the option texts and the image by name, shows the first
 * question, and resets GameControl's flags. VerificaResposta compares the chosen text with the
 * correct string. A right answer advances Etapa and, one second later, plays the sport clip of the
 * question just answered. On the last question it sets Ended and, two seconds later, marks
 * GameControl as finished. A wrong answer plays a sound and replaces that option's text with
 * "Wrong".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CtrlSports7 : MonoBehaviour

{
    private Text op1;
    private Text op2;
    private Text op3;
    /// <summary>
    /// Etapa is the index of the current question. Ended blocks any further answers once the last
    /// one is right.
    /// </summary>
    int Etapa = 0;
    bool Ended = false;
    public AudioSource audio;
    private Image imagem;
    public AudioClip correct;
    public AudioClip wrong;
    [System.Serializable]
    public class Opcao
    {
        public string OP1;

        public string OP2;

        public string OP3;

        public string certo;
        public Sprite sprite;
        public AudioClip sportA;




    }
    public List<Opcao> Questoes;
    void Awake()
    {
        // GameObject.Find needs objects with exactly these names to be active in the scene.
        op1 = GameObject.Find("TextOp1").GetComponent<Text>();
        op2 = GameObject.Find("TextOp2").GetComponent<Text>();
        op3 = GameObject.Find("TextOp3").GetComponent<Text>();
        imagem = GameObject.Find("ImageSport").GetComponent<Image>();
        // Questoes must hold at least one entry.
        op1.text = Questoes[Etapa].OP1;
        op2.text = Questoes[Etapa].OP2;
        op3.text = Questoes[Etapa].OP3;
        GameControl gameControl = GameObject.Find("GameControl").GetComponent<GameControl>();
        gameControl.ended = false;
        gameControl.finishedGame = false;
        gameControl.failedGame = false;
    }
    /// <summary>
    /// Marks the game finished only after the given delay, so the last correct sound can play
    /// first.
    /// </summary>
    IEnumerator win(int time)
    {
        yield return new WaitForSeconds(time);

        GameControl gameControl = GameObject.Find("GameControl").GetComponent<GameControl>();

        gameControl.finishedGame = true;
    }
    public void VerificaResposta(Text Answer)
    {
        if (!Ended)
        {
            // GetComponentInChildren checks the object itself first, so this normally returns
            // Answer itself.
            Text escolhido = Answer.gameObject.GetComponentInChildren<Text>();
            // The match is an exact string comparison between the button's current text and certo.
            if (escolhido.text == Questoes[Etapa].certo)
            {
                // With 3 questions, Etapa 2 gives 2 + 1 == 3, so the game ends instead of
                // advancing.
                if (Etapa + 1 == Questoes.Count)
                {
                    CorrectSound();
                    Ended = true;
                    StartCoroutine(win(2));
                }
                else
                {
                    CorrectSound();
                    // Receives Etapa before it is incremented, so the delayed clip belongs to the
                    // question just answered.
                    StartCoroutine(resposta(1, Etapa));
                    Etapa++;
                    op1.text = Questoes[Etapa].OP1;
                    op2.text = Questoes[Etapa].OP2;
                    op3.text = Questoes[Etapa].OP3;
                    imagem.sprite = Questoes[Etapa].sprite;


                } 
            }
            else
            {
                WrongSound();
                // Once overwritten, this option can no longer match certo until the next question
                // rewrites the texts.
                escolhido.text = "Wrong";
            }
        }


    }

    void CorrectSound()
    {
        audio.clip = correct;
        audio.Play();
    }

    void WrongSound()
    {
        audio.clip = wrong;
        audio.Play();
    }

    IEnumerator resposta(int time, int index)
    {
        yield return new WaitForSeconds(time);
        audio.clip = Questoes[index].sportA;
        audio.Play();
    }
}
