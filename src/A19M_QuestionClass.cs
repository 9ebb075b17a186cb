/*
 * Serializable question text together with its answers. The question manager copies the answers
 * into the existing answer buttons.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class A19M_QuestionClass
{
    public string questionString;
    public List<A19M_AnswerClass> answers = new List<A19M_AnswerClass>();
}
