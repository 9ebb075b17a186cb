/*
 * Plays the memory game's music and effects from one AudioSource at a base volume of 0.5, reached
 * through the static instance. PlaySong fades out in 0.05 steps every 0.1 real-time seconds, about
 * one second in all, then swaps to musics[i] and fades back in the same way; while muted the fades
 * keep the volume at 0. Effects play at 0.7 of the current volume, so muting also silences them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundPlayer : MonoBehaviour
{
    public List<AudioClip> musics;
    public List<AudioClip> sfx;
    public AudioSource thisAS;
    public static SoundPlayer instance;
    bool muted;
    
    private void Awake()
    {
        instance = this;
        thisAS = GetComponent<AudioSource>();
        thisAS.clip = musics[0];
        thisAS.volume = .5f;
        thisAS.Play();
    }

    public void PlaySong(int i)
    {
        StartCoroutine(ChangeMusic(i));
    }

    public void PlaySFX(int i)
    {
        thisAS.PlayOneShot(sfx[i], .7f);
    }

    public void ToggleMute()
    {
        muted = !muted;
        thisAS.volume = muted ? 0 : .5f;
    }

    IEnumerator Fadein()
    {
        for (float i = 0; i < .5f; i+= .05f)
        {
            thisAS.volume = muted ? 0 : i;
            yield return new WaitForSecondsRealtime(.1f);
        }
        thisAS.volume = muted ? 0 : .5f;
    }
    IEnumerator FadeOut()
    {
        for (float i = .5f; i > 0; i -= .05f)
        {
            thisAS.volume = muted ? 0 : i;
            yield return new WaitForSecondsRealtime(.1f);
        }
        thisAS.volume = 0f;
    }

    IEnumerator ChangeMusic(int i)
    {
        yield return StartCoroutine(FadeOut());
        thisAS.clip = musics[i];
        thisAS.Play();
        yield return StartCoroutine(Fadein());
    }
}
