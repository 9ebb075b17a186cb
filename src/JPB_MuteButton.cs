using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Mute button. Each click toggles SoundPlayer, then sets the button's alpha from the resulting
/// volume: fully opaque when the volume is exactly 0.5, half transparent otherwise. The color is
/// copied once at Awake, so only its alpha ever changes.
/// </summary>
public class JPB_MuteButton : MonoBehaviour
{
    private Button thisBtn;
    private Color thisBtnColor;
    public AudioListener audioL;

    private void Awake()
    {
        thisBtn = GetComponent<Button>();
        thisBtnColor = GetComponent<Image>().color;
        thisBtn.onClick.AddListener(MutePlayer);
    }

    public void MutePlayer()
    {
        SoundPlayer.instance.ToggleMute();

        thisBtnColor.a = SoundPlayer.instance.thisAS.volume == 0.5f ? 1f : 0.5f;
        thisBtn.GetComponent<Image>().color = thisBtnColor; 
    }
}
