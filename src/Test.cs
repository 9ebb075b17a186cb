using UnityEngine;
using UnityEngine.Networking;

public class Test : MonoBehaviour
{
    public Sprite thisSprite;
    public Camera mainCamera;
    public CanvasGroup thisCG;

    // Start is called before the first frame update
    void Start()
    {
    }
    void Update()
    {
    }
}
