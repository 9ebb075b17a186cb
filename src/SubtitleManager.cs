/*
 * Shows or clears a subtitle on this object's Text; both methods fetch the Text again, so they
 * work even if called before this Start runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class SubtitleManager : MonoBehaviour
{

    private Text subtitleContainer;
    private string currentSubtitle = "";

    void Start()
    {
        subtitleContainer = GetComponent<Text>();
    }

    public void showText(string text)
    {
        subtitleContainer = GetComponent<Text>();
        currentSubtitle = text;
        subtitleContainer.text = currentSubtitle;
    }

    public void hideText()
    {
        subtitleContainer = GetComponent<Text>();
        currentSubtitle = "";
        subtitleContainer.text = currentSubtitle;
    }

}
