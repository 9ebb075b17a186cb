/*
 * One question: its prompt text and its list of answer choices.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class OD_Question_Class
{
    public string questionTxt;
    public List<OD_Answer_Class> answers = new List<OD_Answer_Class>();
}
