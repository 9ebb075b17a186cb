/*
 * One question: its title text, its matching answer, and the colour the title fades to.
 */
using UnityEngine;

[System.Serializable]
public class A8CQuestionClass
{
    public string questionTitle;
    public A8CAnswerClass thisAnswer;
    public Color qColor;
}
