using UnityEngine;

public class Controller271 : MonoBehaviour
{
    public GameObject[] stages;
    private static int estagio;
    public static bool finishedGame = false;
    public static bool ended = false;
    // Metodo store start
    public static Controller271 instance;

    // Metodo store finish

    // Estagio 3
    public GameObject btn1;
    public GameObject btn2;
    public AudioSource Audiobtn2;
    // Estagio 3 finish


    // Start is called before the first frame update
    void Awake()
    {
        instance = this;
        ended = false;
        finishedGame = false;

        estagio = 0;

        // Metodo store start
        for (int i = 0; i < stages.Length; i++)
        {
            stages[i].SetActive(false);
        }

        stages[0].SetActive(true);



        // Metodo store finish

        // Estágio 3 start
        btn2.SetActive(false);
        // Estágio 3 finish

        GameControl.instance.StartedGame();
    }

    // Update is called once per frame
    void Update()
    {
        //Stage 5 não existe, no lugar deve ser usado o Win()
        if (estagio == 4)
        {
            Win();
        }

    }
    public void Win()
    {
        GameControl game_logic = GameObject.Find("GameControl").GetComponent<GameControl>();
        ended = true;
        finishedGame = true;
        game_logic.finishedGame = true;
    }

    public void NextStage()
    {
        if (estagio >= 5)
        {
            estagio = 4;
        }

        estagio++;

        if (estagio == 1)
        {
            stages[0].SetActive(false);
            stages[1].SetActive(true);
        }
        // Estágio 3 start
        else if (estagio == 2)
        {
            btn1.SetActive(false);
            btn2.SetActive(true);
            Audiobtn2.Play();
            stages[1].SetActive(false);
            stages[2].SetActive(true);
        }
        // Estágio 3 finish
        else if (estagio == 3)
        {
            stages[2].SetActive(false);
            stages[3].SetActive(true);
        }
    }
}
