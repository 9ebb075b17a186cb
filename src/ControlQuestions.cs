/*
 * Runs a multiple-choice quiz with lives. Start finds the option, prompt, life and panel objects
 * by name and shows the first entry of Questoes. Each answer button passes its own Text to
 * VerificaResposta, which advances Etapa on a right answer or costs a life on a wrong one. The
 * last right answer or the last life triggers the win or game-over animator and tells GameControl
 * the game is won or lost, and Ended blocks further answers. Start first clears GameControl's
 * flags of the game before.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ControlQuestions : MonoBehaviour
{
    Text Op1;
    Text Op2;
    Text Op3;
    Text Enunciado;

    public int Lifes;
    Text LifeText;

    public static bool finishedGame = false;
    public static bool ended = false;
    int index = 0;

    public List<Opcao> Questoes;

    int Etapa = 0;

    Animator WinPanel;
    Animator LostPanel;
    bool Ended = false;
    Animator MainAnime;

    /// <summary>
    /// One question: three option texts, a prompt, and Certo, which must match one option's text
    /// exactly.
    /// </summary>
    [System.Serializable]
    public class Opcao
    {
        public string Questao1;
        public string Questao2;
        public string Questao3;
        public string Enunciado;
        public string Certo;
    }

    // Start is called before the first frame update
    void Start()
    {
        ended = false;
        finishedGame = false;
        GameControl.instance.StartedGame();
        WinPanel = GameObject.Find("YouWinPanel").GetComponent<Animator>();
        LostPanel = GameObject.Find("GameOverPanel").GetComponent<Animator>();

        Op1 = GameObject.Find("TextOp1").GetComponent<Text>();
        Op2 = GameObject.Find("TextOp2").GetComponent<Text>();
        Op3 = GameObject.Find("TextOp3").GetComponent<Text>();
        Enunciado = GameObject.Find("Enunciado").GetComponent<Text>();
        MainAnime = GameObject.Find("MainAnimation").GetComponent<Animator>();


        LifeText = GameObject.Find("Lifes").GetComponent<Text>();
        // The leading zero pads single digits: 3 shows as 03, though 10 would show as 010.
        LifeText.text = "0" + Lifes.ToString();

        // Questoes needs at least one entry, or this indexing throws.
        Op1.text = Questoes[Etapa].Questao1;
        Op2.text = Questoes[Etapa].Questao2;
        Op3.text = Questoes[Etapa].Questao3;
        Enunciado.text = Questoes[Etapa].Enunciado;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void VerificaResposta(Text Answer)
    {

        if(Ended != true)
        {
            if (Answer.text == Questoes[Etapa].Certo)
            {

                // Etapa + 1 equals Count only on the final question: with 3 questions, a right
                // answer at Etapa 2 wins.
                if (Etapa + 1 == Questoes.Count)
                {
                    WinPanel.SetBool("done", true);
                    Ended = true;
                    ended = true;
                    finishedGame = true;
                    win();


                }
                else
                {

                    //Yaay Parabéns!
                    //Operações para ir para próxima pergunta

                    Etapa += 1;


                    Op1.text = Questoes[Etapa].Questao1;
                    Op2.text = Questoes[Etapa].Questao2;
                    Op3.text = Questoes[Etapa].Questao3;
                    Enunciado.text = Questoes[Etapa].Enunciado;

                    MainAnime.SetInteger("Etapa", MainAnime.GetInteger("Etapa") + 1);

                }



            }
            else
            {

                //Escrever na resposta escolhida que é errada
                //E perder 1 vida

                Answer.text = "Wrong";

                // The button now reads Wrong until the next question reloads the options, so
                // pressing it again fails the comparison and costs another life.
                Lifes -= 1;

                LifeText.text = "0" + Lifes.ToString();

                // The loss fires only when the count lands exactly on 0, so Lifes must start at 1
                // or more.
                if (Lifes == 0)
                {
                    LostPanel.SetBool("done", true);
                    Ended = true;
                    Lost();
                }
            }
        }
        

    }

    void win()
    {
        GameObject.Find("GameControl").GetComponent<GameControl>().finishedGame = true;
    }

    void Lost()
    {
        GameObject.Find("GameControl").GetComponent<GameControl>().failedGame = true;
    }

}
