/*
 * Handles local files: a login record at a fixed external-storage path that checkFile, CreateFile
 * and DeleteFile act on, and audio saved through SavWav and loaded back from persistentDataPath
 * with the WWW class. The load methods are coroutines and need StartCoroutine; audioLoaded is only
 * set once the request finishes.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class WriteFile : MonoBehaviour
{
    private string filePath = Path.Combine("/storage/emulated/0/Android/media/com.privalor/shared/", "login.txt");
    public AudioClip audioLoaded;
    public VideoClip videoLoaded;

    public bool checkFile()
    {
        if (!File.Exists(filePath))
        {
            return false;
        }
        return true;
    }

    public void Error(string error)
    {
        // Throws if no object named txtError exists or it has no Text.
        Text txterror = GameObject.Find("txtError").GetComponent<Text>();
        txterror.text = error;
    }

    public void DeleteFile()
    {
        File.Delete(filePath);
    }


    public void CreateFile(string usuario, string senha, string reference, string iplocal, string idunit, string userType)
    {
        // Replaces any existing file with one line of six semicolon-separated fields. The first
        // field is reference plus ".dbo.", so reference "x" gives
        // "x.dbo.;usuario;senha;iplocal;idunit;userType".
        File.WriteAllText(filePath, reference + ".dbo." + ";" + usuario + ";" + senha + ";" + iplocal + ";" + idunit + ";" + userType);
    }

    public void CreateAudio(AudioClip clip)
    {
        SavWav.Save("tempAudio", clip);
    }

    public void GetAudioClip()
    {
       // Loads tempAudio.wav, matching the "tempAudio" name CreateAudio passes.
       StartCoroutine(loadAudio("tempAudio.wav"));

    }

    public IEnumerator loadAudio(string NomeArquivo = "tempAudio.wav")
    {
        WWW request = getAudioFile("file://" + Application.persistentDataPath + "/" + NomeArquivo);
        yield return request;
        audioLoaded = request.GetAudioClip();
        audioLoaded.name = NomeArquivo;
    }

    public WWW getAudioFile(string path)
    {
        return new WWW(path);
    }

    public IEnumerator loadVideo(string NomeArquivo)
    {
        WWW request = getVideoFile("file://" + Application.persistentDataPath + "/" + NomeArquivo);
        yield return request;
        
        Debug.Log(videoLoaded.length);
        videoLoaded.name = NomeArquivo;
    }

    public WWW getVideoFile(string path)
    {
        return new WWW(path);
    }
}
