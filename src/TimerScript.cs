/*
 * Counts limitTime down by scaled frame time and shows it as minutes and seconds, plus an optional
 * fill circle. Update pauses once ControllerQuestions.ended is set. On reaching zero before that,
 * it plays the game-over animator, sets ended and calls the imported FailedGame function. minutes
 * and seconds are kept apart from limitTime, and Timer rolls them over. Other scripts drive it
 * through startTimer, PauseTimer and ResetTimer.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.InteropServices;

public class TimerScript : MonoBehaviour
{
    public Animator lose;

    public float limitTime = 60f;
    public bool startTimer = false;
    
    /// <summary>
    /// The starting duration, kept for ResetTimer and for the circle's fill ratio.
    /// </summary>
    private float initialTimer= 0f;
    private float minutes;
    private float seconds;

    public bool pauseTime = false;
    public float displayTime;
    public Text display;

    public CanvasGroup hud;

    public Image circleLoader;
    
    /// <summary>
    /// "__Internal" binds to a function linked into the player build itself rather than to a
    /// separate library.
    /// </summary>
    [DllImport("__Internal", EntryPoint = "FailedGame")]
    public static extern void FailedGame();


    // Start is called before the first frame update
    void Start()
    {
        startTimer = true;
        lose = GameObject.Find("GameOverPanel").GetComponent<Animator>();
        initialTimer = limitTime;
        // With 90 s, minutes is 1 and seconds is 30.
        minutes = Mathf.Floor(limitTime / 60);

        seconds = limitTime % 60;

        // The leading 0 is joined as text, so 1 minute 30 shows as "001 30".
        display.text = 0 + minutes.ToString("00") + " " + Mathf.RoundToInt(seconds).ToString("00");
    }

    // Update is called once per frame
    void Update()
    {
        if (ControllerQuestions.ended)
        {
            pauseTime = true;
        }
        // Setting ended here keeps this branch from running again until ended is cleared.
        if(limitTime <= 0 && !ControllerQuestions.ended)
        {
            lose.SetBool("done", true);
            ControllerQuestions.ended = true;
            FailedGame();
        }
        if (startTimer && !pauseTime)
        {
            // The rollover check runs before this frame's decrement, so it acts on last frame's
            // seconds.
            Timer();

            //manages time decreasing and display of time
            if (limitTime > 0)
            {
                limitTime -= Time.deltaTime;
                seconds -= Time.deltaTime;
            }
            display.text = 0 + minutes.ToString("00") + " " + Mathf.RoundToInt(seconds).ToString("00");

            //Animates the circle
            CircleAnimation();
        }
    }

    public void StartTimer()
    {
        startTimer = true;
    }

    public void PauseTimer(bool change=true)
    {
        pauseTime = change;
    }

    public void ResetTimer()
    {
        limitTime = initialTimer;
        minutes = Mathf.Floor(limitTime / 60);
        seconds = limitTime % 60;
    }

    private void Timer()
    {

        // At 1:00 the seconds reach 0 and wrap to 59 with minutes at 0; at 0:00 both stay at zero.
        if (seconds <= 0)
        {
            if (minutes > 0)
            {
                seconds = 59;
                minutes--;
            }
            else
            {
                minutes = 0;
                seconds = 0;
            }
        }
    }

    ///circle's method
    private void CircleAnimation()
    {
        if (circleLoader != null)
        {
            // The fill falls from 1 toward 0 as limitTime runs down from its starting value.
            circleLoader.fillAmount = limitTime / initialTimer;
        }
    }
}
