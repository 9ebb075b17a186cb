/*
 * One answer choice: the text shown and whether choosing it counts as correct.
 */
using UnityEngine;
[System.Serializable]
public class OD_Answer_Class
{
    public string answerTxt;
    public bool isCorrect;
}
