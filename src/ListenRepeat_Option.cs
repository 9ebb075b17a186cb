/*
 * One listen-and-repeat line: sets its sprite and label, and asks the enclosing CreateDialog to
 * play its audio.
 */
using UnityEngine;
using UnityEngine.UI;

public class ListenRepeat_Option : MonoBehaviour
{
    public int index;
    public Image imgButton;
    public Image character;
    public Text txtRepeat;
    public void SetImgCharacter(Sprite spr)
    {
        character.sprite = spr;
    }

    public void EndListen()
    {
        GetComponent<Animator>().SetBool("listen",false);
    }

    public void RepeatTxt()
    {
        txtRepeat.text = "Repeat";
    }

    public void ListenToThis()
    {
        txtRepeat.text = "Listen";
        // CreateDialog is searched among the parents on each call.
        StartCoroutine(GetComponentInParent<CreateDialog>().ReproduzirAudio(this));
    }
}
