/*
 * Fetches the four items the enrolled user wears from the course API and joins them into
 * actualItens, and posts the coins the user earns. Both methods are coroutines that the caller
 * must start, and each sends the token saved in PlayerPrefs as a "token" header. Errors are only
 * logged.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

//Zoe's customisation: the items the user wears and the coins the user earns
public class APICustomize : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it holds the last APICustomize that woke and is null before any has.
    /// </summary>
    public static APICustomize instance;

    //"eyes;cheek;face;glasses" item names, "_0" for none
    public string actualItens = "eyes_0;cheek_0;face_0;glasses_0";

    [Serializable]
    public class Itens
    {
        public string eyes;
        public string cheek;
        public string face;
        public string glasses;
    }

    [Serializable]
    public class ItensResponse
    {
        public int status;
        public Itens[] response;
    }

    void Awake()
    {
        instance = this;
    }

    public IEnumerator checkItens()
    {
        // The items are looked up by ReadingFile.idmatricula, the same id that GiveCoins sends as
        // idusers.
        string url = ReadingFile.route + "/api/customize/getActualItens/" + ReadingFile.idmatricula;
        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            www.SetRequestHeader("token", Uri.EscapeUriString(PlayerPrefs.GetString("token")));
            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                Debug.LogError(www.error);
            }
            else
            {
                ItensResponse itens = JsonUtility.FromJson<ItensResponse>(www.downloadHandler.text);
                // A status other than 200, or an empty response array, leaves actualItens as it
                // was, the same as a network or HTTP error.
                if (itens.status == 200 && itens.response.Length > 0)
                {
                    Itens i = itens.response[0];
                    // Only the first entry is used, joined in the default's order; eyes_2,
                    // cheek_0, face_1, glasses_0 give "eyes_2;cheek_0;face_1;glasses_0".
                    actualItens = i.eyes + ";" + i.cheek + ";" + i.face + ";" + i.glasses;
                }
            }
        }
    }

    public IEnumerator GiveCoins(int coins)
    {
        WWWForm form = new WWWForm();
        form.AddField("idusers", ReadingFile.idmatricula);
        form.AddField("coins", coins);
        using (UnityWebRequest www = UnityWebRequest.Post(ReadingFile.route + "/api/customize/giveCoins", form))
        {
            www.SetRequestHeader("token", Uri.EscapeUriString(PlayerPrefs.GetString("token")));
            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
                Debug.LogError(www.error);
            else
                Debug.Log(www.downloadHandler.text);
        }
    }
}
