/*
 * A pickable item that sends its text to the GameClothe09 above it and shows the verdict. A
 * correct pick turns it black and non-interactable, and a wrong pick flashes a red tint and then
 * restores white.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameClothe09Objs : MonoBehaviour
{

    public string text;

    public void ChooseThis()
    {
        GetComponentInParent<GameClothe09>().VerificaResposta(text, this);
    }

    public void SetWrong()
    {

        StartCoroutine(WrongAnime());
    }

    IEnumerator WrongAnime()
    {
        float time = 0;
        Image img = GetComponent<Image>();
        // time rises at three per second to 0.75, taking about a quarter second, which fades
        // green, blue and alpha toward 0.25. It then falls back, and the final assignment to white
        // removes any overshoot.
        while(time < 0.75f)
        {
            time += Time.deltaTime * 3;
            img.color = new Color(1, 1f - time, 1f - time, 1 - time);
            yield return new WaitForEndOfFrame();
        }
        while(time > 0)
        {
            time -= Time.deltaTime * 3;
            img.color = new Color(1, 1f - time, 1f - time, 1 - time);
            yield return new WaitForEndOfFrame();
        }

        img.color = new Color(1, 1, 1, 1);
    }

    /// <summary>
    /// Called only on the non-winning correct pick; the disabled button blocks later clicks.
    /// </summary>
    public void SetRight()
    {
        GetComponent<Image>().color = Color.black;
        GetComponent<Button>().interactable = false;
    }


}
