/*
 * Fades out every direct child of a given transform. It adds a CanvasGroup to each child and
 * lowers all their alphas together, at a rate that reaches zero in about an eighth of a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Menu_EnterClass : MonoBehaviour
{
    public static Menu_EnterClass instance;
    private void Awake()
    {
        instance = this;
    }
    public IEnumerator IncreaseLocalScale()
    {
        yield break;
    }

    public IEnumerator AnimeEnterClass(Transform trAnime, Color color)
    {
        List<CanvasGroup> canvasGroups = new List<CanvasGroup>();
        for (int i = 0; i < trAnime.childCount; i++)
        {
            // A new CanvasGroup is added on every call, so repeated runs stack extra components on
            // the same children.
            canvasGroups.Add(trAnime.GetChild(i).gameObject.AddComponent<CanvasGroup>());
            canvasGroups[i].alpha = 1;
        }
        yield return new WaitForEndOfFrame();
        float value = 1;
        while (value > 0)
        {
            value -= Time.deltaTime * 8;

            foreach (CanvasGroup item in canvasGroups)
            {
                item.alpha = value;
            }
            yield return new WaitForEndOfFrame();
        }
    }

}
