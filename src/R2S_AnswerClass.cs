/*
 * An Inspector-editable answer choice: its label and whether it is correct.
 */
using UnityEngine;

[System.Serializable]
public class R2S_AnswerClass
{
    public string answerTxt;
    public bool isCorrect;
}
