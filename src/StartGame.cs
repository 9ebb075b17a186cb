/*
 * Loads the scene at build index 1 asynchronously, replacing the current scene, when the attached
 * button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class StartGame : MonoBehaviour
{
    public Button thisBtn;

    private void Start()
    {
        thisBtn = GetComponent<Button>();
        thisBtn.onClick.AddListener(HandleClick);
    }

    void HandleClick()
    {
        SceneManager.LoadSceneAsync(1, LoadSceneMode.Single);
    }
}
