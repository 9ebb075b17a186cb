/*
 * Plays feedback sounds through the AudioSource on the same object and publishes the most recently
 * awakened instance in a static field. PlayClip plays the correct cue and then the given clip once
 * the source stops playing. PlayIncorrect plays only the wrong cue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class A10ClocksAudioPlayer : MonoBehaviour
{
    public List<AudioClip> clips = new List<AudioClip>();
    public static A10ClocksAudioPlayer instance;

    public AudioClip correctAC, wrongAC, cacheClip;

    private AudioSource thisAS;

    private void Awake()
    {
        thisAS = GetComponent<AudioSource>();
        instance = this;
    }

    public void PlayClip(AudioClip toPlay)
    {
        // The clip is kept in a field because the coroutine reads it only after the wait. A second
        // PlayClip before then replaces the clip that both pending coroutines will play.
        cacheClip = toPlay;
        StartCoroutine(PlayAfterCorrect());
    }

    public void PlayIncorrect()
    {
        thisAS.PlayOneShot(wrongAC);
    }

    IEnumerator PlayAfterCorrect()
    {
        thisAS.PlayOneShot(correctAC);

        while (thisAS.isPlaying)
        {
            yield return new WaitForEndOfFrame();
        }

        thisAS.PlayOneShot(cacheClip);
    }
}
