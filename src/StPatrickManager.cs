/*
 * A MonoBehaviour whose Start and Update callbacks contain no code, so it performs no actions.
 */
using UnityEngine;
using UnityEngine.UI;

public class StPatrickManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
