/*
 * Serializable answer data: its text and whether it counts as correct.
 */
using UnityEngine;

[System.Serializable]
public class GameAula7AnswerBehaviour
{
    public string answerText;
    public bool isCorrect;
}
