/*
 * The same pulse-then-fade intro, driven by a TextMeshPro label and without the native call. The
 * text grows to 0.8, shrinks back to at most 1, and is held at 0.8 for 5 seconds. Then ending
 * latches and the CanvasGroup alpha falls 0.1 per frame.
 */
using UnityEngine;
using UnityEngine.UI;


public class STARTENDING2 : MonoBehaviour
{
    bool Max;
    bool Min;
    bool ending;
    public TMPro.TextMeshProUGUI texto;
    public CanvasGroup Fundo;


    float time;

    // Start is called before the first frame update
    void Start()
    {
        Max = false;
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

        // Checked every frame, but time only grows during the hold phase, so this fires once after
        // 5 s and ending is never cleared.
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

    /// <summary>
    /// Raises the given group's alpha by one 0.1 step per call, so a full fade-in from 0 takes ten
    /// calls.
    /// </summary>
    public static void Encerrar(CanvasGroup canvas)
    {

        canvas.alpha += 0.1f;

    }

}
