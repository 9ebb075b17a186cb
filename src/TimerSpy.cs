/*
 * Forwards start, restart, pause and resume calls to the TimerScript on the object named
 * "Counter", which Start finds, so other objects can drive the timer.
 */
using UnityEngine;

public class TimerSpy : MonoBehaviour
{
    public TimerScript timer;
    void Start()
    {
        timer = GameObject.Find("Counter").GetComponent<TimerScript>();
    }

    public void StartTimer()
    {
        timer.startTimer = true;
    }

    public void RestartTimer()
    {
        timer.ResetTimer();
    }

    public void PauseTimer()
    {
        timer.PauseTimer(true);
    }

    public void ResumeTimer()
    {
        timer.PauseTimer(false);
    }
}
