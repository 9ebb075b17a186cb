/*
 * Serializable answer text with a flag marking it as correct. The constructor makes an answer
 * incorrect unless told otherwise.
 */
using UnityEngine;

[System.Serializable]
public class JPB_AnswerBehaviour
{
    public string answerText;
    public bool isCorrect = false;

    public JPB_AnswerBehaviour(string a, bool c = false)
    {
        answerText = a;
        isCorrect = c;
    }
}
