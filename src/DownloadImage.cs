/*
 * Fills this object's sprite or audio clip from the shared resource finder once it exists and
 * reports ready, using namesresources as the lookup key, then removes only this component. The
 * audio flag picks the audio path; otherwise renderer chooses between a SpriteRenderer and a UI
 * Image.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DownloadImage : MonoBehaviour
{
    public bool renderer = true;
    public bool audio = false;

    public string namesresources;

    void Awake()
    {
        if(audio)
        {
            StartCoroutine(WaitForAudios());
        }

        else
        {
            StartCoroutine(WaitForImages());
        }
    }

    IEnumerator WaitForAudios()
    {
        // The instance test guards against the finder not existing yet when Awake starts this
        // coroutine.
        while (!GamesResourcesFinder.instance || !GamesResourcesFinder.instance.gameReady)
        {
            yield return new WaitForEndOfFrame();
        }

        Debug.Log("Downloaded");

        AudioSource audioS = GetComponent<AudioSource>();

        AudioClip clipToUse = GamesResourcesFinder.instance.AskForAudio(namesresources);

        yield return new WaitForSeconds(0.5f);

        Debug.Log(clipToUse.name);

        audioS.clip = clipToUse;

        yield return new WaitForEndOfFrame();

        // Play is retried each frame until the source reports playing, and only then does the
        // component remove itself.
        while (!audioS.isPlaying)
        {
            audioS.Play();
            yield return new WaitForEndOfFrame();
        }

        Destroy(this);
    }

    IEnumerator WaitForImages()
    {
        while (!GamesResourcesFinder.instance || !GamesResourcesFinder.instance.gameReady)
        {
            yield return new WaitForEndOfFrame();
        }

        if (renderer)
        {
            GetComponent<SpriteRenderer>().sprite = GamesResourcesFinder.instance.AskForImage(namesresources);
        }

        else
        {
            GetComponent<Image>().sprite = GamesResourcesFinder.instance.AskForImage(namesresources);
        }

        Destroy(this);
    }
}
