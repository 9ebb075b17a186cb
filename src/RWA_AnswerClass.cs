/*
 * An Inspector-editable answer choice: its text and whether it is the right one.
 */
using UnityEngine;

[System.Serializable]
public class RWA_AnswerClass
{
    public string answer;
    public bool isCorrect; 
}
