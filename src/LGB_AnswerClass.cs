/*
 * Serializable data for one answer: its text, whether it is correct, and an order number.
 */
using UnityEngine;

[System.Serializable]
public class LGB_AnswerClass
{
    [SerializeField]
    public string answer;
    [SerializeField]
    public bool isCorrect = false;
    [SerializeField]
    public int order = 0;
}
