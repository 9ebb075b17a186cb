/*
 * Plays short clips through one AudioSource on the same GameObject, and other scripts reach it
 * through the static instance that Awake sets. PlayThisClip plays a clip at once if the source is
 * idle. If the source is busy, it stores the clip and starts a coroutine that checks every frame
 * until the source stops, then plays it. Correct, Wrong and Custom send the three assigned clips
 * along this path, and Tomare stops the source.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class A10D1AudioSystem : MonoBehaviour
{
    public static A10D1AudioSystem instance;
    public AudioClip correct, wrong, custom;
    private AudioSource thisAS;
    private AudioClip cacheClip;
    private void Awake()
    {
        instance = this;
        thisAS = GetComponent<AudioSource>();
    }

    public void PlayThisClip(AudioClip clip)
    {
        thisAS.pitch = 1;
        thisAS = GetComponent<AudioSource>();

        if (thisAS.isPlaying)
        {
            // A later call made while the source is still busy replaces the stored clip before the
            // waiting coroutine plays it.
            cacheClip = clip;
            StartCoroutine(waitToPlay());
        }
        else
        {
            thisAS.PlayOneShot(clip);
        }
    }
    public void Correct()
    {
        PlayThisClip(correct);
    }

    public void Wrong()
    {
        PlayThisClip(wrong);
    }

    public void Custom(bool randomPitch = false)
    {
        // With randomPitch the clip skips the busy check and plays at once. The new pitch, between
        // 0.8 and 1.2, is set after PlayOneShot and stays in effect until PlayThisClip resets it
        // to 1.
        if (randomPitch){
            float aleatorio = UnityEngine.Random.Range(0.8f, 1.2f);
            thisAS.PlayOneShot(custom);
            thisAS.pitch=aleatorio;
        }
            
        else
            PlayThisClip(custom);
    }

    public void Tomare()
    {
        thisAS.Stop();
    }

    IEnumerator waitToPlay()
    {
        while (thisAS.isPlaying)
        {
            yield return new WaitForEndOfFrame();
        }
        thisAS.PlayOneShot(cacheClip);
        yield return new WaitForSecondsRealtime(0.1f);
        cacheClip = null;
    }
}
