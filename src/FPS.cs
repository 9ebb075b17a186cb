using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Mostra os fps
/// </summary>
public class FPS : MonoBehaviour
{
    private int fps;

    /// <summary>
    /// Pega a quantidade de ms que  se passa
    /// </summary>
    private float seconds;

    /// <summary>
    /// O texto a mostrar
    /// </summary>
    private Text txtFps;

    private void Start()
    {
        txtFps = GetComponent<Text>();
        StartCoroutine(fpsTest());
    }

    /// <summary>
    /// A ideia é a cada 1s atualizar
    /// </summary>
    IEnumerator fpsTest()
    {
        while (true)
        {
            yield return new WaitForSecondsRealtime(1);
            txtFps.text = fps.ToString();
            fps = 0;
        }
    }

    /// <summary>
    /// A cada frame vai adicionar no fps
    /// </summary>
    private void Update()
    {
        fps++;
    }
}
