using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class CachingTest : MonoBehaviour
{
    private  Text thisTxt;
    private Cache cacheActual;

    // Start is called before the first frame update
    void Start()
    {
        thisTxt = GetComponent<Text>();
        cacheActual = Caching.currentCacheForWriting;
    }

    // Update is called once per frame
    void Update()
    {
        thisTxt.text = Caching.defaultCache.spaceOccupied.ToString();
    }
}
