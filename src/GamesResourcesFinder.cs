/*
 * Downloads each listed game resource from the resources host: an image becomes a centred Sprite,
 * anything else becomes a WAV AudioClip. It keeps them by name for the game to ask for, and sets
 * gameReady when a pass over the list ends. Start waits a frame so a game can add its entries with
 * AddObjectsOnFirstDownload before the first pass. AddObjNDownload adds more later and clears
 * gameReady until they arrive. EndGame drops the cache and, unless told not to, reports the end to
 * GameControl.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//Downloads the pictures and sounds of a game (it sits on the game's prefab) and hands them to the game
public class GamesResourcesFinder : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the last finder that woke.
    /// </summary>
    public static GamesResourcesFinder instance;
    /// <summary>
    /// False while a pass is pending or running; it turns true only at the end of DownloadAll.
    /// </summary>
    public bool gameReady = false;

    [System.Serializable]
    public class ArchiveDownload
    {
        public string resource;
        public bool isImg;
    }

    //Resources of the game, set on the prefab
    [SerializeField] public List<ArchiveDownload> archives = new List<ArchiveDownload>();

    private Dictionary<string, Sprite> images = new Dictionary<string, Sprite>();
    private Dictionary<string, AudioClip> audios = new Dictionary<string, AudioClip>();
    /// <summary>
    /// Stops a second DownloadAll from starting while one runs.
    /// </summary>
    private bool downloading = false;

    void Awake()
    {
        instance = this;
    }

    IEnumerator Start()
    {
        //Lets the game add its own resources before the first download
        yield return new WaitForEndOfFrame();
        CallFirstDownload();
    }

    string Url(string resource)
    {
        return "http://" + ReadingFile.iploc + "/ixnenoGamesResources/" + resource;
    }

    public void AddObjectsOnFirstDownload(List<ArchiveDownload> list)
    {
        archives.AddRange(list);
    }

    public void CallFirstDownload()
    {
        if (!downloading)
            StartCoroutine(DownloadAll());
    }

    public void AddObjNDownload(List<ArchiveDownload> list)
    {
        archives.AddRange(list);
        gameReady = false;
        // If a pass is already running, no new one starts. The running loop rereads archives.Count
        // on each step, so the added entries are still fetched before gameReady turns true.
        CallFirstDownload();
    }

    IEnumerator DownloadAll()
    {
        downloading = true;
        for (int i = 0; i < archives.Count; i++)
        {
            ArchiveDownload archive = archives[i];
            // A name already cached is skipped, so repeated entries download once. A failed one is
            // not cached, so a later pass tries it again.
            if (images.ContainsKey(archive.resource) || audios.ContainsKey(archive.resource))
                continue;
            using (WWW www = new WWW(Url(archive.resource + (archive.isImg ? ".png" : ".wav"))))
            {
                yield return www;
                if (!string.IsNullOrEmpty(www.error))
                {
                    Debug.LogError(www.error);
                }
                else if (archive.isImg)
                {
                    Texture2D tex = www.texture;
                    // The sprite covers the whole texture, with its pivot at the centre.
                    Sprite spr = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                    spr.name = archive.resource;
                    // Keyed by resource name; AskForImage and AskForAudio read these dictionaries.
                    images[archive.resource] = spr;
                }
                else
                {
                    AudioClip clip = www.GetAudioClip(false, false, AudioType.WAV);
                    clip.name = archive.resource;
                    audios[archive.resource] = clip;
                }
            }
        }
        downloading = false;
        gameReady = true;
    }

    public Sprite AskForImage(string name)
    {
        Sprite spr;
        // An unknown name, or one whose download failed or has not finished, gives null.
        images.TryGetValue(name, out spr);
        return spr;
    }

    public AudioClip AskForAudio(string name)
    {
        AudioClip clip;
        audios.TryGetValue(name, out clip);
        return clip;
    }

    public string AskForVideo(string name)
    {
        // Nothing is downloaded for a video; the game gets the URL to stream.
        return Url(name + ".mp4");
    }

    //Ends the game: unless dontpost, tells GameControl it finished (failed when left by the three clicks)
    public IEnumerator EndGame(bool dontpost, bool tresClicks)
    {
        gameReady = false;
        images.Clear();
        // The archives list is kept, so a later pass downloads all of its entries again.
        audios.Clear();
        if (!dontpost)
            GameControl.instance.FinishGame(tresClicks);
        // The coroutine yields one frame after the cache is cleared and GameControl is told.
        yield return new WaitForEndOfFrame();
    }
}
