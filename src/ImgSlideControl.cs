/*
 * Places one slide image 400 units to the right per index inside the slide strip and shows the
 * shared loading sprite, then swaps in the downloaded slide picture. For index 2 and id "7", the
 * image sits at x = 800 and fetches images/slide_7_2.jpg from ReadingFile.iploc.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ImgSlideControl : MonoBehaviour
{
    public void SetImageNPosition(int index, string idSlides)
    {
        RectTransform RT = GetComponent<RectTransform>();
        RT.anchoredPosition = new Vector2(400 * index, 0);
        StartCoroutine(setPhoto(index, idSlides));
    }
    private System.Collections.IEnumerator setPhoto(int index, string idSlides)
    {
        Image img = GetComponent<Image>();
        img.sprite = MenuController.loadsprite;
        string url = "http://" + ReadingFile.iploc + "/images/slide_" + idSlides + "_" + index + ".jpg";
        using (WWW www = new WWW(url))
        {
            yield return www;
            img.sprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0, 0));
        }
    }
}
