/*
 * Three-option quiz. Start fills the option texts and the heading from Questoes[0], and each
 * clicked option is checked against certo. A right answer plays the correct sound and shows the
 * next question; on the last question it sets GameControl.finishedGame two seconds later. A wrong
 * answer plays the wrong sound and turns that option's text into "Wrong".
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using UnityEngine;

public class Ctrl292 : MonoBehaviour
{
    private int Etapa = 0;

    private bool Ended = false;
    #region AlternativasUI
    private Text op1;
    private Text op2;
    private Text op3;
    #endregion
    private Text Enunciado;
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
        public string enunciado;
    }

    public List<Opcao> Questoes;
    void Start()
    {
        op1 = GameObject.Find("TextOp1").GetComponent<Text>();
        op2 = GameObject.Find("TextOp2").GetComponent<Text>();
        op3 = GameObject.Find("TextOp3").GetComponent<Text>();
        Enunciado = GameObject.Find("Enunciado").GetComponent<Text>();
        op1.text = Questoes[Etapa].OP1;
        op2.text = Questoes[Etapa].OP2;
        op3.text = Questoes[Etapa].OP3;
        Enunciado.text = Questoes[Etapa].enunciado;
        GameControl.instance.StartedGame();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void VerificaResposta(Text Answer)
    {
        if (!Ended)
        {
            // GetComponentInChildren also checks the object itself, so the passed Text can be
            // found directly. The match is an exact string comparison.
            Text valueAnswer = Answer.gameObject.GetComponentInChildren<Text>();

            if (valueAnswer.text == Questoes[Etapa].certo)
            {
                // This holds only on the last question, for example Etapa 2 out of three
                // questions.
                if (Etapa + 1 == Questoes.Count)
                {
                    CorrectSound();
                    StartCoroutine(win(2));
                }
                else
                {
                    CorrectSound();
                    Etapa++;
                    op1.text = Questoes[Etapa].OP1;
                    op2.text = Questoes[Etapa].OP2;
                    op3.text = Questoes[Etapa].OP3;
                    Enunciado.text = Questoes[Etapa].enunciado;
                }


            }
            else
            {
                WrongSound();
                // Overwriting the text means later clicks on this option compare "Wrong" against
                // certo instead of the original option.
                valueAnswer.text = "Wrong";
            }

        }

    }
    IEnumerator win(int time)
    {
        yield return new WaitForSeconds(time);
        GameControl gameControl = GameObject.Find("GameControl").GetComponent<GameControl>();
        gameControl.finishedGame = true;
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

}
