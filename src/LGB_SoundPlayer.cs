/*
 * Plays the quiz's background music and one-shot effects from one AudioSource, reached through a
 * static instance, with a child button toggling mute. Mute is represented by the source volume
 * being exactly 0, and the button sprite shows which state is active. Changing music while
 * something is playing unmuted fades out, swaps the clip and fades back in to the configured volume, in
 * 0.1 steps every 0.1 real-time seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LGB_SoundPlayer : MonoBehaviour
{
    public static LGB_SoundPlayer instance;
    public List<AudioClip> sfxs;
    public List<AudioClip> songs;
    public List<Sprite> buttonSprites;
    /// <summary>
    /// Level restored by unmute and by fade-in.
    /// </summary>
    public float volume;

    Button muteButton;
    AudioSource thisAS;
    private void Awake()
    {
        muteButton = GetComponentInChildren<Button>();
        instance = this;
        thisAS = GetComponent<AudioSource>();

        if(songs.Count > 0)
        {
            thisAS.clip = songs[0];
            thisAS.Play();
        }

        muteButton.onClick.AddListener(ToggleMute);
    }

    public void ToggleMute()
    {
        // Any nonzero volume, including a level part-way through a fade, counts as unmuted.
        if (thisAS.volume == 0)
        {
            thisAS.volume = volume;
            muteButton.image.sprite = buttonSprites[0];
        }
        else
        {
            thisAS.volume = 0;
            muteButton.image.sprite = buttonSprites[1];
        }
    }

    public void PlaySfx(int n)
    {
        // n indexes sfxs; the quiz manager plays index 1 on a correct answer.
        thisAS.PlayOneShot(sfxs[n]);
    }
    
    public void PlayMusic(int n)
    {
        if (thisAS.isPlaying && thisAS.volume != 0)
        {
            StartCoroutine(DoChangeMusic(n));
        }
        else
        {
            thisAS.clip = songs[n];
            thisAS.Play();
        }
    }

    IEnumerator DoChangeMusic(int n)
    {
        yield return DoFadeOut();
        thisAS.clip = songs[n];
        thisAS.Play();
        yield return DoFadeIn();
    }
    
    IEnumerator DoFadeIn()
    {
        // With volume 0.5 the level rises in about five 0.1 steps, one per 0.1 real-time second,
        // and is then set exactly. Real-time waits keep fades running when timeScale is 0.
        for(float i = 0; i < volume; i += .1f)
        {
            thisAS.volume = i;
            yield return new WaitForSecondsRealtime(.1f);
        }
        thisAS.volume = volume;
    }
    IEnumerator DoFadeOut()
    {
        for (float i = volume; i > 0; i -= .1f)
        {
            thisAS.volume = i;
            yield return new WaitForSecondsRealtime(.1f);
        }
        thisAS.volume = 0f;
    }
}
