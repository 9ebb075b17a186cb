/*
 * Runs the listening activity scene. Awake starts the narration clips and collects every
 * Buttons_Controller in the scene. Update then polls their listen flags and reports a win to
 * GameControl once all of them are set. Pass, Yes_iwantPass and Quit_msg handle the skip dialog,
 * and ButtonAction replays the narration.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Check : MonoBehaviour
{
    private int index = 0;
    public bool completed = false;
    private float cronometro;

    public GameObject objects;
    public GameObject tutorial;
    public GameObject passar;
    public GameObject msg_quit;

    private Animator WinPanel;
    private Animator LostPanel;
    /// <summary>
    /// Filled once in Awake, so items created later are never counted.
    /// </summary>
    Buttons_Controller[] objetos;
    public static bool finishedGame = false;
    public static bool ended = false;
    public AudioSource audioSource;
    public AudioClip[] audioClips;
    Coroutine running;

    void Awake()
    {
        GameControl.instance.StartedGame();
        ended = false;
        finishedGame = false;
        running = StartCoroutine(playAudioSequentially());

        WinPanel = GameObject.Find("YouWinPanel").GetComponent<Animator>();
        cronometro = 0;
        completed = false;
        objetos = GameObject.FindObjectsOfType<Buttons_Controller>();
        Debug.Log(objetos.Length);
    }

    // Update is called once per frame
    void Update()
    {
             cronometro += Time.deltaTime;

        // Polls five times a second rather than every frame. Completion does not stop the polling,
        // so after a win, win runs again at each poll.
        if (cronometro >= 0.2f)
        {
            cronometro = 0;

            int aux = 0;

            for (int i = 0; i < objetos.Length; i++)
            {
                if (objetos[i].listen == true)
                {
                    aux = aux + 1;
                }
            }

            // With no Buttons_Controller in the scene, aux 0 >= length 0, so the game counts as
            // won at the first poll.
            if (aux >= objetos.Length)
            {
                completed = true;
                ended = true;
                finishedGame = true;
                win();
            }
        }
    }

    public void Pass()
    {
        msg_quit.SetActive(true);
    }

    public void Yes_iwantPass()
    {
        completed = true;
        ended = true;
        finishedGame = true;
        win();
    }

    public void Quit_msg()
    {
        msg_quit.SetActive(false);
    }
    void win()
    {
        GameControl def = GameObject.Find("GameControl").GetComponent<GameControl>();
        def.finishedGame = true;
    }

    void Lost()
    {
        GameControl def = GameObject.Find("GameControl").GetComponent<GameControl>();
        def.failedGame = true;
    }
    public void ExitTutorialQuestions()
    {
        Destroy(tutorial);
    }

    IEnumerator playAudioSequentially()
    {
        yield return null;
        for (int i = 0; i < audioClips.Length; i++)
        {
            audioSource.clip = audioClips[i];
            audioSource.Play();
            while (audioSource.isPlaying)
                yield return null;
        }
    }
    
    public void ButtonAction()
    {
        // Stopping the current sequence first keeps two coroutines from switching clips on the
        // same audioSource. The new sequence starts again from clip 0.
        StopCoroutine(running);
        running = StartCoroutine(playAudioSequentially());
    }

}
