/*
 * One answer option for the step game: its text and whether it is correct.
 */
using UnityEngine;

[System.Serializable]
public class A14LAnswerClass
{
    public string answerString;
    public bool isCorrect;
}
