/*
 * Builds one line object per listen-and-repeat phrase from ApiClass.listen_repeat, sorted by
 * ordem, and plays a phrase's WAV when its line asks for it. Once every line has been heard at
 * least once, it marks the exercise complete and lets the user advance. createDialogTextCoroutine
 * must run before ReproduzirAudio, because a line's index points into the sorted phrases list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//Builds the listen-and-repeat lines from the data ApiClass fetched and plays each line's audio
public class CreateDialog : MonoBehaviour
{
    //A line of the dialogue (with ListenRepeat_Option and a "Phrase" text) and where the lines go
    public GameObject optionModel;
    public Transform content;
    public AudioSource audioSource;

    private List<ApiClass.listenRepeatResponse> phrases = new List<ApiClass.listenRepeatResponse>();
    /// <summary>
    /// Indexes of the lines played at least once, each stored once.
    /// </summary>
    private List<int> listened = new List<int>();

    public IEnumerator createDialogTextCoroutine()
    {
        phrases.Clear();
        phrases.AddRange(ApiClass.listen_repeat.response);
        // Sorting makes a line's index follow ordem, not the API's order: with ordem 3, 1, 2,
        // index 0 is the phrase with ordem 1.
        phrases.Sort((a, b) => a.ordem.CompareTo(b.ordem));
        ListenRepeat_Control control = GetComponentInParent<ListenRepeat_Control>();

        for (int i = 0; i < phrases.Count; i++)
        {
            GameObject line = Instantiate(optionModel, content, false);
            line.SetActive(true);
            ListenRepeat_Option option = line.GetComponent<ListenRepeat_Option>();
            option.index = i;
            line.transform.Find("Phrase").GetComponent<Text>().text = phrases[i].phrase;
            // Each line is registered with the parent ListenRepeat_Control, which keeps the list
            // of objects to destroy.
            control.objectsToDestroy.Add(line);
            // One line is added per frame.
            yield return new WaitForEndOfFrame();
        }
    }

    public IEnumerator ReproduzirAudio(ListenRepeat_Option option)
    {
        option.GetComponent<Animator>().SetBool("listen", true);
        string url = "http://" + ReadingFile.iploc + "/ixnenoGamesResources/listenrepeat/" + phrases[option.index].idzoelistenrepeatphrases + ".wav";
        using (WWW www = new WWW(url))
        {
            yield return www;
            if (string.IsNullOrEmpty(www.error))
            {
                audioSource.clip = www.GetAudioClip(false, false, AudioType.WAV);
                audioSource.Play();
                // The coroutine waits for the clip to end, so the line only leaves its listen
                // state after the audio.
                while (audioSource.isPlaying)
                    yield return new WaitForEndOfFrame();
            }
            else
                Debug.LogError(www.error);
        }
        // This also runs after a failed download, so a line is counted as heard even when nothing
        // played.
        option.EndListen();
        option.RepeatTxt();

        if (!listened.Contains(option.index))
            listened.Add(option.index);
        if (listened.Count == phrases.Count)
        {
            GetComponentInParent<ListenRepeat_Control>().CompletedLR();
            GeneralScript.instance.LiberarAvanco(true);
        }
    }
}
