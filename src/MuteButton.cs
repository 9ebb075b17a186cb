/*
 * Toggles the memory game's SoundPlayer on click. Alpha is 1 only when the volume reads exactly
 * 0.5 after the toggle, so the button is dimmed to half while muted.
 */
using UnityEngine;
using UnityEngine.UI;

public class MuteButton : MonoBehaviour
{
    public AudioListener audioL;
    Button thisBtn;
    Color thisBtnColor;

    private void Awake()
    {
        thisBtn = GetComponent<Button>();
        thisBtnColor = GetComponent<Image>().color;
        thisBtn.onClick.AddListener(MutePlayer);
    }

    public void MutePlayer()
    {
        SoundPlayer.instance.ToggleMute();
        thisBtnColor.a = (SoundPlayer.instance.thisAS.volume == .5f) ? 1 : .5f;
        thisBtn.GetComponent<Image>().color = thisBtnColor;
    }
}
