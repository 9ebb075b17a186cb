/*
 * Plays frame animations on an Image by loading sprites from a Resources subfolder. It shows one
 * frame every 0.04 seconds of real time, from the start frame to the last frame inclusive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class MitsukuFace : MonoBehaviour
{
    public Image img;
    public AudioSource audio;

    #region AnimesGerais
    void Start()
    {
    }

    IEnumerator chooseAnime()
    {
        yield break;
    }
    public IEnumerator runAnimeGlass(string nameBase, string folderName, int nbrframes, int startframe)
    {
        int index = startframe;
        audio.Play();
        // Frame numbers are padded to three digits: index 7 gives nameBase + "007", 42 gives
        // "042", and 120 stays "120".
        while (index <= nbrframes)
        {
            string frameName;
            if (index < 10)
            {
                frameName = nameBase + "00" + index;
            }
            else if (index < 100)
            {
                frameName = nameBase + "0" + index;
            }
            else
            {
                frameName = nameBase + index;
            }
            img.sprite = Resources.Load<Sprite>("Mitsuku/" + folderName + "/" + frameName);
            index++;
            yield return new WaitForSecondsRealtime(0.04f);
        }
    }

    /// <summary>
    /// Same playback with two-digit padding, so 7 becomes "07", and without starting the audio.
    /// </summary>
    IEnumerator runAnimeGlassLess0(string nameBase, string folderName, int nbrframes, int startframe)
    {
        int index = startframe;
        while(index <= nbrframes)
        {
            string frameName;
            if(index < 10)
            {
                frameName = nameBase + "0" + index;
            }
            else
            {
                frameName = nameBase + index;
            }
            img.sprite = Resources.Load<Sprite>("Mitsuku/" + folderName + "/" + frameName);
            index++;
            yield return new WaitForSecondsRealtime(0.04f);
        }
    }



    #endregion
}
