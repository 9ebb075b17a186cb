/*
 * Steps through a series of CanvasGroup screens, using Animator triggers and public methods that
 * hide or show the screen at currentStep. The start and advance buttons fire triggers, and the
 * advance button refuses to go on with fewer than two teams. The question manager calls
 * PickAnotherQuesiton and DeclareWinner through the static instance. Awake also clears
 * GameControl's end flags.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class JPB_StepsManager : MonoBehaviour
{
    /// <summary>
    /// Index into steps of the screen the fade methods act on.
    /// </summary>
    public int currentStep = 0;

    public CanvasGroup[] steps;

    public Button startButton;
    public Button advanceButton;

    public Text[] winnersText;

    public Animator anim;

    public static JPB_StepsManager instance;

    void Awake()
    {
        instance = this;

        anim = GetComponent<Animator>();

        startButton.onClick.AddListener(StartGameBtn);

        advanceButton.onClick.AddListener(AdvanceBtn);
        advanceButton.gameObject.SetActive(false);

        GameControl game = GameObject.Find("GameControl").GetComponent<GameControl>();
        game.ended = false;
        game.finishedGame = false;
        game.failedGame = false;
    }

    public void AdvanceBtn()
    {
        SoundPlayer.instance.PlaySFX(4);
        // With fewer than two teams the "Alert" trigger fires instead of advancing.
        if (JPB_TeamController.instance.teams.Count < 2)
        {
            anim.SetTrigger("Alert");
        }
        else
        {
            NextStep();
        }
    }

    public void StartGameBtn()
    {
        SoundPlayer.instance.PlaySFX(4);
        StartGame();
    }

    public void NextStep()
    {
        // No trigger fires once currentStep has reached the number of screens.
        if(currentStep == steps.Length)
        {
            return;
        }
        anim.SetTrigger("Advance");
    }

    public void StartGame()
    {
        anim.SetTrigger("StartGame");
    }

    public void DoFadeOut()
    {
        // The step is raised first, so the screen hidden is the one that was current: from 2 the
        // step becomes 3 and steps[2] is hidden. A following DoFadeIn then shows steps[3].
        currentStep = currentStep + 1;
        CanvasGroup current = steps[currentStep - 1];
        current.blocksRaycasts = false;
        current.interactable = false;
        current.alpha = 0;
    }

    public void DoFadeIn()
    {
        CanvasGroup current = steps[currentStep];
        current.blocksRaycasts = true;
        current.alpha = 1;
        current.interactable = true;
    }

    public void AddStep()
    {
        currentStep = currentStep + 1;
    }

    public void ToggleAdvButton()
    {
        advanceButton.gameObject.SetActive(!advanceButton.gameObject.activeSelf);
    }

    public void InitializeTEC()
    {
        JPB_TeamEditingController.instance.InitializeThis();
    }

    public void ShowPlayer()
    {

    }

    public void PickAnotherQuesiton()
    {
        NextStep();
        DoFadeOut();
        // Whatever the step was, it is forced to 3, so the next DoFadeIn shows steps[3].
        currentStep = 3;
    }

    public void DeclareWinner()
    {
        SoundPlayer.instance.PlaySong(1);
        anim.SetTrigger("Ended");
        GameControl game = GameObject.Find("GameControl").GetComponent<GameControl>();
        game.finishedGame = true;
    }

    public void PlaySound(int i)
    {
        SoundPlayer.instance.PlaySFX(i);
    }

    public void RunTimer()
    {

    }
}
