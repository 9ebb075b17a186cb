/*
 * Animates one chat bubble. SetInfo starts two coroutines in parallel: a pop-in scale from zero to
 * one over about a third of a second, and a typewriter effect that reveals one more character
 * every 0.02 s of real time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Aula5_RestaurantSpeach : MonoBehaviour
{


    public void SetInfo(string text) {

        StartCoroutine(WriteText(text));
        StartCoroutine(ScaleUP());

      }

    IEnumerator ScaleUP()
    {
        transform.localScale = Vector3.zero;
        float nbr = 0f;

        while (nbr < 1f)
        {
            nbr += Time.deltaTime * 3f;
            transform.localScale = new Vector3(nbr, nbr, nbr);
            yield return new WaitForEndOfFrame();
        }
        transform.localScale = new Vector3(1f, 1f, 1f);
    }

    IEnumerator WriteText(string text)
    {
        Text txtWrite = GetComponentInChildren<Text>();
        for (int i = 0; i < text.Length; i++)
        {
            // Remove(i) keeps the first i characters, so the first pass shows an empty string; the
            // full text is set after the loop.
            txtWrite.text = text.Remove(i);
            yield return new WaitForSecondsRealtime(0.02f);
        }
        txtWrite.text = text;
    }
}
