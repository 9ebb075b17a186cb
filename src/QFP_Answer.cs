/*
 * Serializable answer entry holding its text and a flag marking it correct.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class QFP_Answer
{
    public string answer;
    public bool isCorrect;
}
