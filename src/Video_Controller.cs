/*
 * Plays a country video on an object that is shown by scaling it to 1 and hidden by scaling it to
 * 0. The coroutine sets playingVideo, which blocks Controller_Game_Globe, and loads the url from
 * GamesResourcesFinder. It plays to the end, then marks the focused point watched through
 * FocusObject before clearing the flag.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class Video_Controller : MonoBehaviour
{
    public string videostr;

    public static Video_Controller instance;

    public static bool playingVideo;

    private void Awake()
    {
        instance = this;
    }
    public void StartVideo()
    {
        transform.localScale = new Vector3(1, 1, 1);

        StartCoroutine(videoPlaying());
    }

    IEnumerator videoPlaying()
    {
        playingVideo = true;
        VideoPlayer video = GetComponent<VideoPlayer>();
        GamesResourcesFinder finder = GamesResourcesFinder.instance;
        
        video.url = finder.AskForVideo(videostr);
        video.Prepare();

        yield return new WaitForEndOfFrame();
        Debug.Log("Got Here");

        while(!video.isPrepared)
            yield return new WaitForEndOfFrame();


        video.Play();
        video.time = 0;

        // Gives playback a frame to start before isPlaying is polled, so the loop below doesn't
        // end at once.
        yield return new WaitForEndOfFrame();

        while (video.isPlaying)
        {
           
            yield return new WaitForEndOfFrame();

        }
        Debug.Log("Then Here");

        video.Stop();
        video.time = 0;

        EndVideo();

        playingVideo = false;
    }

    void EndVideo()
    {
        FocusObject.instance.EndedWatching();

        transform.localScale = new Vector3(0, 0, 0);

    }
}
