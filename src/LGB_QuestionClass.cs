/*
 * Serializable data for one question: its text, its list of answers and a multiAnswer flag.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class LGB_QuestionClass
{
    [SerializeField]
    public string question;
    [SerializeField]
    public List<LGB_AnswerClass> answers;
    [SerializeField]
    public bool multiAnswer = false;
}
