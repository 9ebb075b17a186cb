using UnityEngine;
using UnityEngine.UI;

public class StartControl : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Text[] _text = GetComponentsInChildren<Text>();
        _text[0].text = PlayerPrefs.GetString("NomeAula");
        _text[1].text = PlayerPrefs.GetString("Desc");
    }
}
