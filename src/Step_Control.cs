/*
 * Fills one entry in a step list. It strips a "<<...>>" marker from the name, sets the name and
 * type text, and colours the entry by whether the step has been reached. Only reached entries,
 * marked by contrast, keep their select button, which passes this entry's transform and index to
 * StepsShow_Control.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Step_Control : MonoBehaviour
{
    public bool reached = false;
    public int index;
    public void SetInfo(string name, string type, bool contrast, int indexthis, Sprite spr = null)
    {
        this.index = indexthis;
        //Removes the img and videotag
        int first = name.IndexOf("<<");
        // For "<<x>> Intro", first is 0 and ">>" is at 3, so the length is 5, which removes
        // "<<x>>" and leaves "Intro" after Trim. A "<<" with no ">>" gives a negative length and
        // Remove throws.
        if (first >= 0)
        {
            int length = (name.IndexOf(">>") - first) + 2;
            name = name.Remove(first, length);
        }
        name = name.Trim();

        //Sets the text
        Text title = transform.Find("Name").GetComponent<Text>();
        title.text = name;
        if(contrast)
        {
            title.color = StepsShow_Control.colorContrast;
        }
        else
        {
            title.color = StepsShow_Control.colorDark;
        }

        Text typeTxt = transform.Find("Type").GetComponent<Text>();
        typeTxt.text = type;
        typeTxt.color = StepsShow_Control.colorDark;
        //Sets the icon
        Image icon = transform.Find("Step").GetComponent<Image>();
        if (contrast)
        {
            icon.color = StepsShow_Control.colorContrast;
        }
        else
        {
            Destroy(transform.Find("BtnSelectThis").gameObject);
            icon.color = StepsShow_Control.colorDark;
        }
        if(spr != null)
        {
            icon.sprite = spr;
        }
        if(contrast)
        {
            reached = true;
        }
    }
    //Object control will be controlled by StepsShow_Control
    public void SelectThis()
    {
        StepsShow_Control.instance.SetPlayerPos(this.transform, index);
    }
    public void SetImageForStep(Sprite logoThis)
    {
        Image logo = transform.Find("Logo").GetComponent<Image>();
        logo.sprite = logoThis;
        // reached is set in SetInfo, so SetInfo must run first for the logo colour to match the
        // step's state.
        if (reached)
        {
            logo.color = StepsShow_Control.colorContrast;
        }
        else
        {
            logo.color = StepsShow_Control.colorDark;
        }
    }
}
