/*
 * Downloads an asset bundle from one of the listed URLs and keeps a named GameObject from it in
 * loadedObject. LoadFromInternet picks the URL by index, and the coroutine does the fetch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Carrega as object properties.
/// </summary>
public class BAManager : MonoBehaviour
{
    public static BAManager instance;

    public GameObject loadedObject;

    public void Start()
    {

        instance = this;
    }

    public List<string> assetURLs = new List<string>();

    public void LoadFromInternet(int aIndex, string assetN)
    {


        // aIndex must be within assetURLs, or the lookup throws before any download starts.
        StartCoroutine(ActualLFI(assetURLs[aIndex],assetN));
    }

    IEnumerator ActualLFI(string url, string aN)
    {

        using (WWW web = new WWW(url))
        {
            yield return web;

            AssetBundle remoteAS = web.assetBundle;

            if (remoteAS == null)
            {
                Debug.LogError("Error fetching asset bundle!");
                yield break;

            }

            loadedObject = remoteAS.LoadAsset<GameObject>(aN);
            //Release the bundle, keeping the loaded object, so the same bundle loads again
            remoteAS.Unload(false);



        }



    }




}
