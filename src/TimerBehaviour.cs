/*
 * Countdown for the memory game, shown on a slider that runs from 1 down to 0. RunTimer resets to
 * defaultTimer, then each real-time second subtracts one and updates the slider. When the loop
 * finishes, or breaks because runTimer went false, it calls MemoryManager.GameOver.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimerBehaviour : MonoBehaviour
{
    public Slider timeSlide;
    public float defaultTimer = 30;
    public float timeRemaining = 30;
    public bool runTimer = false;
    public static TimerBehaviour instance;
    Coroutine running;

    private void Awake()
    {
        instance = this;
    }

    public void StartTimer()
    {
        running = StartCoroutine(RunTimer());
    }

    public void StopTimer()
    {
        runTimer = false;
        // Stopping the coroutine here ends it mid-wait, so GameOver is not called.
        StopCoroutine(running);
    }

    public void ResetTimer()
    {
        timeRemaining = defaultTimer;
        UpdateTimer(1);
    }

    public void UpdateTimer(float i)
    {
        timeSlide.value = i;
    }

    IEnumerator RunTimer()
    {
        ResetTimer();
        runTimer = true;
        // With the default 30, the loop runs 31 one-second steps, so GameOver comes about 31
        // seconds after the start.
        for (float i = timeRemaining; i >= 0; i--)
        {
            if (runTimer)
            {
                yield return new WaitForSecondsRealtime(1);
                timeRemaining--;
                UpdateTimer(timeRemaining / defaultTimer);
            }
            else
            {
                break;
            }
        }
        MemoryManager.instance.GameOver();
    }
}
