/*
 * Loads the scene at build index 1 asynchronously when ChangeScene is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LGB_AdvanceScene : MonoBehaviour
{
    public void ChangeScene()
    {
        SceneManager.LoadSceneAsync(1); 
    }
}
