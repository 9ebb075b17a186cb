/*
 * Answer text. It is accepted only if isCorrect is set and indexToSet equals the blank's index.
 */
using UnityEngine;

[System.Serializable]
public class A9GAnswerClass{
    public string answer;
    public bool isCorrect;
    public int indexToSet;
}
