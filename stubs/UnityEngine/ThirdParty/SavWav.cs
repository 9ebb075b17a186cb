// Stand-in for SavWav, a third-party script that is not here: writes an AudioClip as a 16-bit PCM WAV
// file under Application.persistentDataPath (".wav" added when missing).
using System;
using System.IO;
using UnityEngine;

public static class SavWav
{
    public static bool Save(string filename, AudioClip clip)
    {
        if (!filename.ToLower().EndsWith(".wav")) filename += ".wav";
        string path = Path.Combine(Application.persistentDataPath, filename);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        float[] samples = new float[clip.samples * clip.channels];
        clip.GetData(samples, 0);
        using (BinaryWriter w = new BinaryWriter(File.Create(path)))
        {
            w.Write("RIFF".ToCharArray()); w.Write(36 + samples.Length * 2); w.Write("WAVEfmt ".ToCharArray());
            w.Write(16); w.Write((short)1); w.Write((short)clip.channels); w.Write(clip.frequency);
            w.Write(clip.frequency * clip.channels * 2); w.Write((short)(clip.channels * 2)); w.Write((short)16);
            w.Write("data".ToCharArray()); w.Write(samples.Length * 2);
            foreach (float s in samples) w.Write((short)(Math.Clamp(s, -1f, 1f) * short.MaxValue));
        }
        return true;
    }
}
