/*
 * Pulses a title and then fades out its panel. Update runs in phases. The text grows 0.1 per frame
 * until its scale reaches 0.8, then shrinks until it is at or below 1. It is then held at 0.8 for
 * 5 seconds, after which the ending flag latches and the CanvasGroup alpha drops 0.1 per frame.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.InteropServices;


public class STARTENDING_ : MonoBehaviour
{
    bool Max;
    bool Min;
    bool ending;
    public Text texto;
    public CanvasGroup Fundo;


    
    float time;

    /// <summary>
    /// Resolved from a plugin linked into the player build under "__Internal"; Start calls it once.
    /// </summary>
    [DllImport("__Internal", EntryPoint = "StartedGame")]
    private static extern void StartedGame();

    // Start is called before the first frame update
    void Start()
    {
        Max = false;

        StartedGame();
    }

    // Update is called once per frame
    void Update()
    {
        if (!Max && !ending)
        {
            if (texto.rectTransform.localScale.x <= 0.8f && !Min)
            {
                texto.rectTransform.localScale += new Vector3(0.1f, 0.1f, 0.1f);
            }
            // A scale arriving from below is then under 1, so Max latches in the same frame that
            // Min is set; a scale starting above 1 instead shrinks 0.1 per frame until it reaches
            // 1.
            if (texto.rectTransform.localScale.x >= 0.8f)
            {
                Min = true;
            }

            if (Min)
            {
                texto.rectTransform.localScale += new Vector3(-0.1f, -0.1f, -0.1f);
            }

            if (texto.rectTransform.localScale.x <= 1f && Min)
            {
                Max = true;
            }
        }
        else if(!ending)
        {
            texto.rectTransform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            time += Time.deltaTime;
        }

        if (time >= 5f)
        {
            time = 0;
            ending = true;
        }

        if (ending)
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
