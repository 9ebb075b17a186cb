/*
 * Fills its own rect with a jittered grid of decorative sprites after a 0.75 second delay. It
 * spawns one item every 0.025 seconds, each with a random sprite and rotation and a grow-in scale
 * animation. The whole group is hidden through its CanvasGroup whenever its position falls outside
 * the camera's horizontal view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Menu_CreateItens : MonoBehaviour
{
    public GameObject objModel;
    public List<Sprite> sprites;
    public CanvasGroup thisCG;
    public IEnumerator CreateItens()
    {
        yield return new WaitForSeconds(0.75f);
        // Steps of 80 from -200 to 200 give 6 positions per axis, so 36 items, each nudged by up
        // to about 16 units in either direction.
        for (float i = -200; i <= 200; i += 80)
        {
            for (float j = -200; j <= 200; j += 80)
            {
                GameObject obj = Instantiate(objModel, transform);
                float posX = i + UnityEngine.Random.Range(-16, 16.1f);
                float posY = j + UnityEngine.Random.Range(-16, 16.1f);
                RectTransform rectObj = obj.GetComponent<RectTransform>();
                rectObj.anchoredPosition = new Vector2(posX, posY);
                Image img = obj.GetComponent<Image>();
                img.sprite = sprites[UnityEngine.Random.Range(0, sprites.Count)];
                // Menu_Item needs this rect to wrap its upward drift.
                obj.GetComponent<Menu_Item>().rect = rectObj;
                obj.transform.Rotate(new Vector3(0, 0, UnityEngine.Random.Range(0, 360)));
                StartCoroutine(ItemSpawnAnime(obj.transform));

                yield return new WaitForSeconds(0.025f);
            }
        }
    }
    IEnumerator ItemSpawnAnime(Transform item)
    {
        float value = 0;
        item.localScale = new Vector3(0, 0, 0);
        // Scale grows by twice the frame time, so the grow-in takes about half a second before
        // snapping to exactly 1.
        while (item.localScale.x < 1)
        {
            value += (Time.deltaTime * 2);
            item.localScale = new Vector3(value, value, 1);
            yield return new WaitForEndOfFrame();
        }
        item.localScale = new Vector3(1, 1, 1);
    }
    bool IsVisible()
    {
        // Counts as visible while the viewport x lies between -0.1 and 1.1; the transform's
        // position is passed in as a screen point.
        if (Camera.main.ScreenToViewportPoint(transform.position).x < -0.1f || Camera.main.ScreenToViewportPoint(transform.position).x > 1.1f)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    private void Update()
    {
        if (!thisCG)
        {
            thisCG = GetComponent<CanvasGroup>();
        }
        if (IsVisible() && thisCG.alpha != 1)
        {
            thisCG.alpha = 1;
        }
        else if (!IsVisible() && thisCG.alpha != 0)
        {
            thisCG.alpha = 0;
        }
    }
}
