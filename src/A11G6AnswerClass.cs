/*
 * One draggable answer: its label and whether dropping it on the picture counts as right.
 */
using UnityEngine;

[System.Serializable]
public class A11G6AnswerClass {
    public string answerText;
    public bool isCorrect;
}
