using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays a series of audioClips in succession
/// </summary>
public class AudioPlay : MonoBehaviour
{
    /// <summary>
    /// The where the audios you deserve to hear right?
    /// </summary>
    public AudioSource audioSource;

    /// <summary>
    /// The sounds that you will hear in gloryous colors
    /// </summary>
    public AudioClip[] audioClips;
    
    /// <summary>
    /// A text component that will correspond to an audio 1 to 1
    /// </summary>
    public Text text;

    /// <summary>
    /// Thos are the texts i was talking about
    /// </summary>
    public string[] texts;
    
    /// <summary>
    /// Yup, this is the image!
    /// </summary>
    public Image slotimagem;

    /// <summary>
    /// And guess wh- YES IT'S THE IMAGE!
    /// </summary>
    public Sprite[] images;

    Coroutine running;

    void Start()
    {
        running = StartCoroutine(playAudioSequentially());

    }
    
    /// <summary>
    /// Plays the shit from the audioClip's array いいね！
    /// </summary>
    IEnumerator playAudioSequentially()
    {
        yield return null;

        for (int i = 0; i < audioClips.Length; i++)
        {
            audioSource.clip = audioClips[i];
            text.text = texts[i];
            slotimagem.sprite = images[i];
            audioSource.Play();

            while (audioSource.isPlaying)
            {
                yield return null;
            }
        }
    }

    /// <summary>
    /// Click da childzada
    /// </summary>
    public void ButtonAction()
    {
        StopCoroutine(running);
        running = StartCoroutine(playAudioSequentially());

    }

    
}
