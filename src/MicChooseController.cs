/*
 * Microphone button made by GeneralScript.ListMics and labelled with its device index.
 */
using UnityEngine;
using UnityEngine.UI;

public class MicChooseController : MonoBehaviour
{
    public int thisIndexMic;
    public void SetInfo(int thisMic)
    {
        thisIndexMic = thisMic;
        transform.Find("TxtMic").GetComponent<Text>().text = thisIndexMic.ToString();
    }

    public void ChooseThis()
    {
        // ChooseMic resets every button first, so this button's chosen sprite and dark text have
        // to be set afterwards.
        GeneralScript.instance.ChooseMic(thisIndexMic);
        GetComponent<Image>().sprite = GeneralScript.instance.micChosenOne;
        transform.Find("TxtMic").GetComponent<Text>().color = new Color(0.26f,0.26f,0.26f,1);
    }

    public void UnChoose()
    {
        GetComponent<Image>().sprite = GeneralScript.instance.micNotChosenOne;
        transform.Find("TxtMic").GetComponent<Text>().color = Color.white;
    }
}
