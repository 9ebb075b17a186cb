/*
 * On start, appends the second clip's samples after the first clip's into a new clip and plays it
 * on the attached AudioSource.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MergeClips : MonoBehaviour
{
    public AudioClip clip01;
    public AudioClip clip02;
    private void Start()
    {
        float[] data01 = new float[clip01.samples * clip01.channels];
        clip01.GetData(data01, 0);
        float[] data02 = new float[clip02.samples * clip02.channels];
        clip02.GetData(data02, 0);
        List<float> mergeFloat = new List<float>();
        mergeFloat.AddRange(data01);
        mergeFloat.AddRange(data02);
        int freq = clip01.frequency;
        // Channels and frequency come from the first clip, and length is the total float count
        // divided by its channel count. The two clips are therefore expected to share a format.
        AudioClip mergeClip = AudioClip.Create("Merge", mergeFloat.Count / clip01.channels, clip01.channels, freq, false);
        mergeClip.SetData(mergeFloat.ToArray(), 0);
        AudioSource source = GetComponent<AudioSource>();
        source.clip = mergeClip;
        source.Play();
    }
    private void Update()
    {

    }
}
