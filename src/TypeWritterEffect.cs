/*
 * Reveals a text one character at a time. Awake saves and clears the text, then PlayWriting
 * appends one character every 0.125 s, so 40 characters take 5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TypeWritterEffect : MonoBehaviour
{

    public Text txt;
    private string story;

    void Awake()
    {
        story = txt.text;
        txt.text = "";
    }

    public void PlayWriting()
    {
        StartCoroutine("PlayText");
    }

    IEnumerator PlayText()
    {
        foreach (char c in story)
        {
            txt.text += c;
            yield return new WaitForSeconds(0.125f);
        }
    }
}
