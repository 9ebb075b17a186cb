/*
 * Scene-wide sound player reached through the static instance. PlayOneShot at half volume lets a
 * new cue overlap one that is still playing.
 */
using UnityEngine;

public class A9GAudioSystem : MonoBehaviour
{

    public static A9GAudioSystem instance;

    private AudioSource thisAS;

    public AudioClip wrong;
    public AudioClip correct;

    private void Awake()
    {
        instance = this;
        thisAS = GetComponent<AudioSource>();
    }

    public void PlayWrong()
    {
        thisAS.PlayOneShot(wrong, .5f);
    }

    public void PlayCorrect()
    {
        thisAS.PlayOneShot(correct, .5f);
    }
}
