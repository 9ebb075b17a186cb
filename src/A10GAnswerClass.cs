/*
 * One answer option for the picture quiz: the text shown and whether it is right.
 */
using UnityEngine;

[System.Serializable]
public class A10GAnswerClass
{
    public string answer;
    public bool isCorrect;
}
