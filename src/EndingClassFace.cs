/*
 * Dresses the ending face with the downloaded eye and cheek sprites from GeneralScript once they
 * exist, polling until the download flag turns true.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
#pragma warning disable 0219, 0649

public class EndingClassFace : MonoBehaviour
{
  

    void Start()
    {
        StartCoroutine(CorWaitForItens());
    }

   IEnumerator CorWaitForItens()
    {
        WaitForEndOfFrame waiframe = new WaitForEndOfFrame();
        // Checked once per frame, so the sprites are copied on the first frame after
        // hasdownloadedIitens becomes true.
        while (!GeneralScript.instance.hasdownloadedIitens)
        {
            yield return waiframe;
        }

        GeneralScript.FaceObjects faceObjects = GeneralScript.instance.faceObjects;




        // The face children are nested: Right_Eye and Bochecha sit under Left_Eye, and
        // Bochecha_Right sits under Right_Eye.
        transform.Find("Rosto").Find("Left_Eye").GetComponent<Image>().sprite = faceObjects.eyes;
        transform.Find("Rosto").Find("Left_Eye").Find("Right_Eye").GetComponent<Image>().sprite = faceObjects.eyes;
        transform.Find("Rosto").Find("Left_Eye").Find("Right_Eye").Find("Bochecha_Right").GetComponent<Image>().sprite = faceObjects.cheek;
        transform.Find("Rosto").Find("Left_Eye").Find("Bochecha").GetComponent<Image>().sprite = faceObjects.cheek;


    }

  


}
