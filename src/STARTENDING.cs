/*
 * Runs the intro screen. Start calls the imported StartedGame. Update first pulses the texto
 * scale, then holds it at 0.8 for five seconds, then fades the Fundo canvas group out. Encerrar
 * raises a canvas group's alpha by one step per call.
 */
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;

public class STARTENDING : MonoBehaviour
{
    private bool Max;
    private bool Min;
    private bool ending;
    public Text texto;
    public CanvasGroup Fundo;
    private float time;

    //START O JOGO 
    [DllImport("__Internal")]
    private static extern void StartedGame();

    void Start()
    {
        Max = false;
        StartedGame();
    }

    // Update is called once per frame
    void Update()
    {

        // With the default scale of 1, the pulse lasts one frame: 1 is above 0.8, so nothing
        // grows; Min turns on, the scale drops to 0.9, and 0.9 <= 1 sets Max. A smaller starting
        // scale grows by 0.1 per frame first.
        if ((Max == false) && (ending == false))
        {
            if (texto.rectTransform.localScale.x <= 0.8f && Min == false)
            {
                texto.rectTransform.transform.localScale = texto.rectTransform.localScale + new Vector3(0.1f, 0.1f, 0.1f);
            }
            if (texto.rectTransform.localScale.x >= 0.8f)
            {
                Min = true;
            }
            if (Min == true)
            {
                texto.rectTransform.transform.localScale = texto.rectTransform.localScale + new Vector3(-0.1f, -0.1f, -0.1f);
            }
            if (texto.rectTransform.localScale.x <= 1f && (Min == true))
            {
                Max = true;
            }
        }
        else if (ending == false)
        {
            texto.rectTransform.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            time += Time.deltaTime;

        }

        if (time >= 5)        //se passar 5 segundos, comece a fade ou escala do texto
        {
            time = 0f;
            ending = true;
        }

        // Nothing here clears ending, so alpha drops by 0.1 every frame; from 1 it reaches 0 in
        // ten frames.
        if (ending == true)    //caso ending seja verdadeiro, começa a tela FADE da intro
        {
            Fundo.alpha += -0.1f;

            if (Fundo.alpha == 0)
            {
            }
        }

    }

    public static void Encerrar(CanvasGroup canvas)
    {
        canvas.alpha += 0.1f;
    }
}
