/*
 * An Inspector-editable quiz item: the prompt text, its answer choices and a picture.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class QFP_Question
{
    public string question;
    public List<QFP_Answer> answers;
    public Sprite thisImage;
}
