/*
 * Runs a three-option quiz over Questoes. Start clears the shared GameControl flags and shows
 * entry 0 in the option labels and the Enunciado text. Each option button passes its label to
 * VerificaResposta. A right answer either advances Etapa or, on the last entry, locks input and
 * reports the win after a delay. A wrong answer only marks the clicked option.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ControlQuestions1 : MonoBehaviour
{
    private int index = 0;
    private Text Op1;
    private Text Op2;
    private Text Op3;
    public Image imgOp_01;
    public Image imgOp_02;
    public Image imgOp_03;
    private Text Enunciado;
    private int Etapa = 0;
    private bool Ended = false;
    public static bool finishedGame = false;
    public static bool ended = false;

    public AudioSource audio;
    public AudioClip correct;
    public AudioClip wrong;

    /// <summary>
    /// One quiz entry. An option counts as right only when its text equals Certo exactly.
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
    public List<Opcao> Questoes;
    private Animator WinPanel;
    private Animator LostPanel;

    private Animator MainAnime;

    // Start is called before the first frame update
    void Start()
    {
        ended = false;
        finishedGame = false;
        GameControl def = GameObject.Find("GameControl").GetComponent<GameControl>();
        def.ended = false;
        def.finishedGame = false;
        def.failedGame = false;

        Op1 = GameObject.Find("TextOp1").GetComponent<Text>();
        Op2 = GameObject.Find("TextOp2").GetComponent<Text>();
        Op3 = GameObject.Find("TextOp3").GetComponent<Text>();
        Enunciado = GameObject.Find("Enunciado").GetComponent<Text>();
        MainAnime = GameObject.Find("MainAnimation").GetComponent<Animator>();
        // Reads entry 0 directly, so Questoes needs at least one element.
        Op1.text = Questoes[Etapa].Questao1;
        Op2.text = Questoes[Etapa].Questao2;
        Op3.text = Questoes[Etapa].Questao3;
        Enunciado.text = Questoes[Etapa].Enunciado;
    }

    public void VerificaResposta(Text Answer)
    {
        if (Ended == false)
        {
            // GetComponentInChildren looks at Answer's own GameObject first, so this is Answer
            // itself whenever that object is active. Its current text is what gets compared.
            var swapColor = Answer.gameObject.GetComponentInChildren<Text>();
            if (swapColor.text == Questoes[Etapa].Certo)
            {
                // Example with 3 entries: right answers at Etapa 0 and 1 take the else branch and
                // advance. At Etapa 2, 2 + 1 == 3, so the quiz ends.
                if (Etapa + 1 == Questoes.Count)
                {
                    CorrectSound();
                    // Ended ignores further clicks during the 2.5 s before endgame calls win.
                    Ended = true;
                    StartCoroutine(endgame(2.5f));
                }
                else
                {
                    CorrectSound();
                    Etapa++;
                    Op1.text = Questoes[Etapa].Questao1;
                    // Resetting the text and background colours undoes any marks a wrong answer
                    // left on the previous entry.
                    Op1.color = Color.black;
                    imgOp_01.color = Color.white;
                    Op2.text = Questoes[Etapa].Questao2;
                    Op2.color = Color.black;
                    imgOp_02.color = Color.white;
                    Op3.text = Questoes[Etapa].Questao3;
                    Op3.color = Color.black;
                    imgOp_03.color = Color.white;
                    Enunciado.text = Questoes[Etapa].Enunciado;
                    // Adds one to the animator's own Etapa value rather than copying the field, so
                    // the two stay in step only if both start at 0.
                    MainAnime.SetInteger("Etapa", MainAnime.GetInteger("Etapa") + 1);
                }
            }
            else
            {
                WrongSound();
                Answer.GetComponentInParent<Image>().color = new Color(0.9245283f, 0.2660199f, 0.2660199f, 1f);
                // With the label now reading "Wrong", a second click on the same option compares
                // "Wrong" against Certo and fails again.
                swapColor.text = "Wrong";
                swapColor.color = Color.white;
            }
        }}

    void win ()
    {
        GameControl def = GameObject.Find("GameControl").GetComponent<GameControl>();
        def.finishedGame = true;
    }

    void Lost ()
    {
        GameControl def = GameObject.Find("GameControl").GetComponent<GameControl>();
        def.failedGame = true;
    }

    IEnumerator endgame(float wait)
    {
        yield return new WaitForSeconds(wait);
        win();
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
