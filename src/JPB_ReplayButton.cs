/*
 * Wires this object's Button in Awake so that each click writes a log line and reloads the scene
 * at build index 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class JPB_ReplayButton : MonoBehaviour
{
    private Button thisBtn;

    void Awake()
    {
        thisBtn = GetComponent<Button>();

        thisBtn.onClick.AddListener(Replay);
    }

    void Replay()
    {
        Debug.Log("click");
        SceneManager.LoadScene(0);
    }
}
