/*
 * Runs one minigame on top of the main scene. StartGame remembers the main camera and canvas, then
 * a coroutine shows the optional tutorial, covers the canvas with a brief dark overlay, spawns the
 * game prefab, hides the canvas and camera, and fades in the chosen music. The game reports its
 * outcome through FinishGame; FixedUpdate sees the flags once, tears the game down, restores the
 * canvas and camera, reports to GeneralScript and tells the GamePage object named "2" the result.
 * StartedGame clears the flags for a new round.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
#pragma warning disable 0219, 0649
public class GameControl : MonoBehaviour
{
    /// <summary>
    /// Set to the latest instance in Awake, so the last one awakened wins.
    /// </summary>
    public static GameControl instance;
    public bool finishedGame = false;
    public bool failedGame = false;
    /// <summary>
    /// Passed unchanged to GeneralScript.CompleteGame on both win and loss.
    /// </summary>
    public int noteGame = 1;
    public bool inGame = false;
    public bool ended = false;
    /// <summary>
    /// Assigned only in StartGame, so the canvas and camera helpers need StartGame to have run
    /// first.
    /// </summary>
    GameObject originalCamera;
    GameObject originalCanvas;
    public GameObject gameCreate;

    Camera originalMainCamera;
    AudioSource musicPlayer;


    private void Awake()
    {
        ended = false;
        instance = this;
    }

    public void SetOriginalCanvasActive()
    {
        originalCanvas.GetComponent<CanvasGroup>().interactable = true;
        originalCanvas.GetComponent<CanvasGroup>().alpha = 1;
        originalCanvas.GetComponent<CanvasGroup>().blocksRaycasts = true;
    }
    public void SetOriginalCanvasInactive()
    {
        originalCanvas.GetComponent<CanvasGroup>().interactable = false;
        originalCanvas.GetComponent<CanvasGroup>().alpha = 0;
        originalCanvas.GetComponent<CanvasGroup>().blocksRaycasts = false;
    }

    public void StartGame(string tagGame)
    {
        inGame = true;
        originalMainCamera = Camera.main;
        originalCamera = GameObject.Find("Main Camera");
        originalCanvas = GameObject.Find("Canvas");
        Debug.Log("Inciando jogo Games/" + tagGame + "/Info");
        // Loads Resources "Games/<tagGame>/Info", whose GameInfo supplies the tutorial and music
        // for this game.
        StartCoroutine(StartTutorial(Resources.Load<GameObject>("Games/" + tagGame + "/Info").GetComponent<GameInfo>(), tagGame));
    }
    public void StartedGame()
    {
        ended = false;
        finishedGame = false;
        failedGame = false;
    }

    /// <summary>
    /// FinishGame(true) sets both flags, which FixedUpdate treats as a loss; FinishGame() with no
    /// argument is a win.
    /// </summary>
    public void FinishGame(bool failed = false)
    {
        finishedGame = true;
        failedGame = failed;
    }


    IEnumerator StartTutorial(GameInfo gameInfo, string tagGame)
    {
        // With a tutorial, it stays up at least 4 real seconds and then until the left mouse
        // button is held.
        if (gameInfo.tutorial != null)
        {
            GameObject tutorial = Instantiate(gameInfo.tutorial);

            yield return new WaitForSecondsRealtime(4f);
            while (!Input.GetMouseButton(0))
            {
                yield return new WaitForEndOfFrame();
            }

            Destroy(tutorial);
        }

        CreateWaitScene();

        // The overlay shows for this quarter second before the game prefab is instantiated.
        yield return new WaitForSecondsRealtime(0.25f);
        gameCreate = Instantiate(Resources.Load<GameObject>("Games/" + tagGame + "/Game"));
        // Renamed so other code can find it as "Game" rather than "(Clone)".
        gameCreate.name = "Game";

        DestroyWaitScene();


        SetOriginalCanvasInactive();
        originalCamera.SetActive(false);

        string musicToPlay = gameInfo.music.ToString();
        // Only the nenhuma value skips loading a clip from Resources "GamesSong/<name>".
        if (musicToPlay != "nenhuma")
        {
            AudioClip clipToPlay = Resources.Load<AudioClip>("GamesSong/" + musicToPlay);
            StartCoroutine(StartMusic(clipToPlay));
        }

    }
    void CreateWaitScene()
    {
        GameObject d = new GameObject();
        d.transform.SetParent(originalCanvas.transform, false);
        Image img = d.AddComponent<Image>();

        img.color = new Color(0, 0, 0, 0.75f);
        // Scaled 20x so the plain image covers the whole canvas; the name lets DestroyWaitScene
        // find it.
        d.transform.localScale = new Vector3(20, 20, 20);
        d.name = "GameLoad";
    }
    void DestroyWaitScene()
    {
        Destroy(GameObject.Find("GameLoad"));
    }


    IEnumerator StartMusic(AudioClip clip)
    {
        musicPlayer = gameObject.AddComponent<AudioSource>();
        musicPlayer.loop = true;
        musicPlayer.clip = clip;
        musicPlayer.volume = 0;
        musicPlayer.Play();

        // Rises by deltaTime*0.1 per frame, so reaching 0.1 takes about one second of game time;
        // at 60 fps that is about 60 frames.
        while (musicPlayer.volume < 0.1f)
        {

            musicPlayer.volume += Time.deltaTime * 0.1f;
            yield return new WaitForEndOfFrame();
        }
        // Clamps the overshoot from the last step back to exactly 0.1.
        musicPlayer.volume = 0.1f;



    }
    IEnumerator StopMusic()
    {
        if (musicPlayer != null)
        {
            while (musicPlayer.volume > 0)
            {

                // From 0.1 at 0.25 per second the fade-out lasts about 0.4 seconds before the
                // AudioSource is removed.
                musicPlayer.volume -= Time.deltaTime * 0.25f;
                yield return new WaitForEndOfFrame();
            }
            Destroy(musicPlayer);
        }

    }

    private void FixedUpdate()
    {
        // ended makes the outcome run once; only StartedGame clears it again.
        if (!ended)
        {

            // The win branch requires failedGame false, so at most one branch fires per outcome.
            if (finishedGame && !failedGame)
            {
                StartCoroutine(endWin());

                ended = true;
                StartCoroutine(WaitAndEndGame(true));
            }
            if (failedGame)
            {
                StartCoroutine(endLost());
                ended = true;
                StartCoroutine(WaitAndEndGame(false));
            }
        }
    }

    IEnumerator WaitAndEndGame(bool won)
    {
        // Waits to the end of the frame before looking up the GamePage object named "2" and
        // handing it the result.
        yield return new WaitForEndOfFrame();
        GameObject iconGames = GameObject.Find("2");
        iconGames.GetComponent<GamePage>().EndGame(won);

    }

    IEnumerator endWin()
    {

        // Has no yield before yield break, so the whole teardown runs at once when started.
        Destroy(gameCreate);
        originalCamera.SetActive(true);
        SetOriginalCanvasActive();
        GeneralScript general = GeneralScript.instance;
        general.CompleteGame(noteGame);
        general.LiberarAvanco(true);
        inGame = false;
        StartCoroutine(StopMusic());
        yield break;
    }
    IEnumerator endLost()
    {



        Destroy(gameCreate);
        SetOriginalCanvasActive();
        originalCamera.SetActive(true);

        GeneralScript general = GeneralScript.instance;
        general.CompleteGame(noteGame);
        general.LiberarAvanco(false);
        inGame = false;
        StartCoroutine(StopMusic());
        yield break;
    }
}
