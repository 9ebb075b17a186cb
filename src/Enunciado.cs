/*
 * Sets the question statement on a TextMeshPro and arranges sibling layout objects under the
 * parent, depending on whether the statement carries an image. Each setup path first runs the text
 * through GlobalClasses.TratarTexto. NoImage removes the image holder and the image-mode aligner
 * unless the question is animated. WithImage copies the image-mode aligner's position and anchors
 * onto both option aligners, destroys it, and one fixed update later downloads a picture into the
 * sibling "ImgSentence" Image. ChangeText only swaps the text, keeping the colour and layout an
 * earlier call set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Enunciado : MonoBehaviour
{
    public void ChangeText(string txtstr)
    {
        string txtTrat = GlobalClasses.TratarTexto(txtstr);
        TextMeshPro txt = GetComponent<TextMeshPro>();
        txt.text = txtTrat;

    }
    public void NoImage(string txtEnunciado, Color setColor, bool teacher, bool anime)
    {
        string txtTrat = GlobalClasses.TratarTexto(txtEnunciado);
        TextMeshPro txt = GetComponent<TextMeshPro>();
        txt.text = txtTrat;
        // Teacher view forces opaque black text and ignores the passed colour.
        if (teacher)
        {
            txt.color = new Color(0f, 0f, 0f, 1f);
        }
        else
        {
            txt.color = setColor;
        }

        // In animated mode the image holder and aligner stay; otherwise both siblings are
        // destroyed so they take no room in the layout.
        if (anime == false)
        {
            GameObject go = transform.parent.transform.Find("ImgSentence").gameObject;
            Destroy(go);
            Destroy(transform.parent.transform.Find("AllignWhenTheresImage").gameObject);
        }

    }
    public void WithImage(string txtEnunciado, Color setColor, string ip, bool teacher)
    {
        string txtTrat = GlobalClasses.TratarTexto(txtEnunciado);
        TextMeshPro txt = GetComponent<TextMeshPro>();
        txt.text = txtTrat;
        if (teacher)
        {
            txt.color = new Color(0f, 0f, 0f, 1f);
        }
        else
        {
            txt.color = setColor;
        }

        //Put the right aligner
        List<RectTransform> rts = new List<RectTransform>();
        rts.Add(transform.parent.transform.Find("AllignOptionsImg").GetComponent<RectTransform>());
        rts.Add(transform.parent.transform.Find("AllignOptions").GetComponent<RectTransform>());
        RectTransform myAligner = transform.parent.transform.Find("AllignWhenTheresImage").GetComponent<RectTransform>();

        // Both option aligners take the image-mode position and anchors, so the options move to
        // the layout that leaves room for the image.
        foreach (RectTransform rt in rts)
        {
            rt.anchoredPosition = myAligner.anchoredPosition;
            rt.anchorMax = myAligner.anchorMax;
            rt.anchorMin = myAligner.anchorMin;
        }
        //Delets the defaualt one
        Destroy(myAligner.gameObject);

        StartCoroutine(WaitAndDownloadImage(ip));

    }

    private System.Collections.IEnumerator WaitAndDownloadImage(string url)
    {
        // Delays the download by one fixed update before the sibling Image is looked up.
        yield return new WaitForFixedUpdate();
        yield return StartCoroutine(DownloadImage(url));
    }

    private System.Collections.IEnumerator DownloadImage(string url)
    {
        Image image = transform.parent.transform.Find("ImgSentence").GetComponent<Image>();
        using (WWW www = new WWW(url))
        {
            yield return www;
            // The sprite covers the whole downloaded texture, with its pivot at the bottom-left
            // corner (0,0).
            image.sprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0, 0));
        }
    }

}
