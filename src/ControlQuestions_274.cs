/*
 * Runs a three-option text quiz with lives. Start finds the option and life texts by name and
 * shows the first question, and VerificaResposta checks the clicked option's text against Certo. A
 * right answer loads the next question and bumps the main animator's Etapa value; on the last
 * question it plays the win panel and finishes the game instead. A wrong answer costs a life and
 * ends the game as failed at zero.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ControlQuestions_274 : MonoBehaviour
{
    [System.Serializable]
    public class Opcao
    {
        public string Questao1;
        public string Questao2;
        public string Questao3;
        public string Certo;
    }


    int Etapa = 0;
    private Text Op1;
    private Text Op2;
    private Text Op3;
    public int Lifes;
    private Text LifeText;
    bool Ended = false;

    public List<Opcao> Questoes;

    public Animator WinPanel;
    public Animator LostPanel;
    public Animator MainAnime;

    void Start()
    {
        GameControl.instance.StartedGame();
        Op1 = GameObject.Find("TextOp1").GetComponent<Text>();
        Op2 = GameObject.Find("TextOp2").GetComponent<Text>();
        Op3 = GameObject.Find("TextOp3").GetComponent<Text>();
        LifeText = GameObject.Find("Lifes").GetComponent<Text>();


        // Lives are shown with a leading zero, e.g. 3 becomes "03".
        LifeText.text = "0" + Lifes;
        Op1.text = Questoes[Etapa].Questao1;
        Op2.text = Questoes[Etapa].Questao2;
        Op3.text = Questoes[Etapa].Questao3;
    }

    void Update()
    {


    }

    public void VerificaResposta(Text Answer)
    {
        if (Ended == false)
        {
            if (Answer.text == Questoes[Etapa].Certo)
            {

                // Etapa is zero-based, so with 4 questions the last one is reached when Etapa is
                // 3.
                if (Etapa + 1 == Questoes.Count)
                {
                    WinPanel.SetBool("done", true);
                    Ended = true;
                    GameObject.Find("GameControl").GetComponent<GameControl>().finishedGame = true;
                }
                else
                {
                    Etapa++;

                    Op1.text = Questoes[Etapa].Questao1;
                    Op2.text = Questoes[Etapa].Questao2;
                    Op3.text = Questoes[Etapa].Questao3;

                    MainAnime.SetInteger("Etapa", MainAnime.GetInteger("Etapa") + 1);
                }
            }
            else
            {
                // Replaces the clicked option's own text, which stays until the next question
                // rewrites all three options.
                Answer.text = "Wrong";
                Lifes--;
                LifeText.text = "0" + Lifes;

                if (Lifes == 0)
                {
                    LostPanel.SetBool("done", true);
                    Ended = true;
                    GameObject.Find("GameControl").GetComponent<GameControl>().failedGame = true;
                }
            }
        }
    }
}
