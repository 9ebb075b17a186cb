/*
 * Swaps an Image between two sprites on each changeSprite call, with bolpause tracking which one
 * shows; Start must run first to cache the Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeBtnImg : MonoBehaviour
{
    public bool bolpause = false;
    Image img;
    public Sprite pause;
    public Sprite unpause;

    // Start is called before the first frame update
    void Start()
    {
        img = GetComponent<Image>();
    }

    public void changeSprite()
    {
        if (bolpause)
        {
            img.sprite = unpause;
            bolpause = false;
        }
        else
        {
            img.sprite = pause;
            bolpause = true;
        }
    }
}
