/*
 * At start, tints the background and button text with the light colour of a random GeneralScript
 * colour group. It closes the tutorial through an animator trigger at most once.
 */
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.UI;

public class exit : MonoBehaviour
{
    public Image imgBG;
    public Text btnTxt;

    public bool closed = false;
    public void CloseTutorial()
    {
        if (!closed)
        {
            GetComponent<Animator>().SetTrigger("close");
            closed = true;
        }
    }
    private void Start()
    {
        GeneralScript.GroupColors group = GeneralScript.instance.colorsGroups[Random.Range(0, GeneralScript.instance.colorsGroups.Count)];
        imgBG.color = group.clara;
        btnTxt.color = group.clara;
    }
    public void exitTutorial()
    {
        Destroy(gameObject);
    }

}
