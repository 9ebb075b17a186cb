/*
 * Runs a four-step multiple-choice destination quiz. Three text buttons call Botao1-3, and a
 * switch on Question decides whether the press is right. A right press destroys the current
 * suitcase and plane pair, shows the next pair through its Appear flag and rewrites the three
 * labels. A wrong press marks that label red and costs one of five lives. Update watches Encerrar:
 * at 1 (lives gone) or 2 (last answer right) it hands the fail or win panel to
 * STARTENDING.Encerrar each frame until the panel is shown. The press that sets Encerrar tells
 * GameControl and the host page's function, once.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.InteropServices;
using UnityEngine.SceneManagement;

public class L20Plane_Controller : MonoBehaviour
{
    /// <summary>
    /// Btn1-3 are the answer labels; Vidas shows the lives as two digits; Distancia holds the
    /// prompt line.
    /// </summary>
    public Text Btn1, Btn2, Btn3, Vidas, Distancia;
    public UnityEngine.Animator Anime1, Anime2, Anime3, Anime4; //Anime de objeto Maleta
    public UnityEngine.Animator AnimeA1, AnimeA2, AnimeA3, AnimeA4; //Anime de objeto Avião

    public CanvasGroup Win, Fail;

    /// <summary>
    /// Bound to JavaScript functions supplied to the WebGL build.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void FinishedGame();
    [DllImport("__Internal")]
    private static extern void FailedGame();

    /// <summary>
    /// Runs from 1 to 4; Acertou raises it after each right answer.
    /// </summary>
    private int Question = 1;
    private int VidasN = 5;
    /// <summary>
    /// 0 while playing, 1 after losing, 2 after winning; read every frame by Update, which sets it
    /// back to 0 once the end panel is shown.
    /// </summary>
    private int Encerrar = 0;
    /// <summary>
    /// Once true, all three buttons do nothing.
    /// </summary>
    private bool Ended = false;

    void Start()
    {
        Anime1.SetBool("Appear", true);
        AnimeA1.SetBool("Appear", true);
        GameControl.instance.StartedGame();
    }

    void Update()
    {
        // Each frame raises the panel's alpha by 0.1 until it is shown.
        if (Encerrar == 1) //GameOver
        {
            STARTENDING.Encerrar(Fail);
            if (Fail.alpha >= 1) Encerrar = 0;
        }

        if (Encerrar == 2) //VITORIA
        {
            Ended = true;
            STARTENDING.Encerrar(Win);
            if (Win.alpha >= 1) Encerrar = 0;
        }
    }

    /// <summary>
    /// Right answers by question: 1 is Botao1, 2 is Botao3, 3 is Botao2, 4 is Botao2.
    /// </summary>
    public void Botao1() 
    {
        if (!Ended)
        {
            switch (Question)
            {
                case 1:
                    ObjDestroy(Anime1.gameObject, AnimeA1.gameObject);
                    Acertou(Anime2, AnimeA2, "Canada", "Egipt", "EUA", "Where are you travelling to?");
                    break;

                case 2:
                    Erro(Btn1);
                    break;

                case 3:
                    Erro(Btn1);
                    break;

                case 4:
                    Erro(Btn1);
                    break;
            }
        }
    }

    public void Botao2()
    {
        if (!Ended)
        {
            switch (Question)
            {
                case 1:
                    Erro(Btn2);
                    break;

                case 2:
                    Erro(Btn2);
                    break;

                case 3:
                    ObjDestroy(Anime3.gameObject, AnimeA3.gameObject);
                    Acertou(Anime4, AnimeA4, "Japan", "Indonesia", "Korea", "Where are you travelling to?");
                    break;

                case 4:
                    // Question 4 has no next pair; Update shows the win panel.
                    Encerrar = 2;
                    GameObject.Find("GameControl").GetComponent<GameControl>().finishedGame = true;
                    FinishedGame(); //Função para JS
                    break;
            }
        }
    }

    public void Botao3()
    {
        if (!Ended)
        {
            switch (Question)
            {
                case 1:
                    Erro(Btn3);
                    break;

                case 2:
                    ObjDestroy(Anime2.gameObject, AnimeA2.gameObject);
                    Acertou(Anime3, AnimeA3, "Chile", "Madagascar", "Mexico", "Where are you travelling to?");
                    break;

                case 3:
                    Erro(Btn3);
                    break;

                case 4:
                    Erro(Btn3);
                    break;
            }
        }
    }

    void Erro(Text Texto)
    {
        // Only the pressed label changes. Acertou restores size 36 and black on all three labels
        // when the question advances.
        Texto.fontSize = 18;
        Texto.color = Color.red;
        Texto.text = "Check your answer";

        // Five lives, so the fifth wrong press ends the game. Pressing the same wrong button again
        // costs another life.
        VidasN--;

        if (VidasN == 0)
        {
            Encerrar = 1;
            Ended = true;
            GameObject.Find("GameControl").GetComponent<GameControl>().failedGame = true;
            FailedGame();
        }

        // The prefix zero makes 4 lives show as "04", and the losing press shows "00".
        Vidas.text = "0" + VidasN;
    }

    /// <summary>
    /// Shows the next suitcase and plane pair, raises Question, then sets the option labels and
    /// prompt for the new question.
    /// </summary>
    void Acertou(UnityEngine.Animator anime, UnityEngine.Animator animeA, string op1, string op2, string op3, string dist)
    {
        anime.SetBool("Appear", true);
        animeA.SetBool("Appear", true);

        Question++;

        Btn1.fontSize = 36;
        Btn1.color = Color.black;
        Btn1.text = op1;

        Btn2.fontSize = 36;
        Btn2.color = Color.black;
        Btn2.text = op2;

        Btn3.fontSize = 36;
        Btn3.color = Color.black;
        Btn3.text = op3;

        Distancia.text = dist;
    }

    void ObjDestroy(GameObject obj1, GameObject obj2)
    {
        Destroy(obj1);
        Destroy(obj2);
    }

    void AcertouUltimo()
    {
    }
}
