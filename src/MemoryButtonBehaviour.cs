/*
 * One card of the memory match. A click is forwarded to MemoryManager only while it allows play,
 * and the card then flips. SetupButton makes the card an image card or a text card and stores the
 * pair id it shares with its partner. The manager later either flips it back or retires it for
 * good.
 */
using UnityEngine;
using UnityEngine.UI;

public class MemoryButtonBehaviour : MonoBehaviour
{
    Button thisBtn;
    public int id;
    public Sprite thisSprite;
    Animator anim;

    private void Awake()
    {
        anim = GetComponent<Animator>();
        thisBtn = GetComponent<Button>();
        thisBtn.onClick.AddListener(ResolveClick);
    }

    void ResolveClick()
    {
        if (MemoryManager.instance.canPlay)
        {
            MemoryManager.instance.CompareButtons(this);
            // The flip plays even when the manager already holds two cards; in that case
            // CompareButtons flips this card back.
            anim.SetTrigger("Flip");
        }
    }

    public void SetupButton(int i, Sprite s = null, string t = "")
    {
        if (s == null)
        {
            thisBtn.GetComponentInChildren<Text>().text = t;
            // Index 1 is the second Image under the button, the picture slot; zero alpha hides it
            // so only the text shows.
            Color c = thisBtn.GetComponentsInChildren<Image>()[1].color;
            c.a = 0;
            thisBtn.GetComponentsInChildren<Image>()[1].color = c;
        }
        else
        {
            thisBtn.GetComponentsInChildren<Image>()[1].sprite = s;
            thisBtn.GetComponentsInChildren<Image>()[1].preserveAspect = true;
            thisBtn.GetComponentsInChildren<Image>()[1].color = Color.white;
            thisBtn.GetComponentInChildren<Text>().text = t;
        }

        id = i;
    }

    public void DoDeactivate()
    {
        anim.SetTrigger("Bye");
        thisBtn.interactable = false;
    }

    public void DoFlip()
    {
        anim.SetTrigger("Unflip");
    }
}
