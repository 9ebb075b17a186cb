/*
 * Serializable data for one answer: the text shown on its button and whether it counts as correct.
 */
using System;
using UnityEngine;



[System.Serializable]
public class A19M_AnswerClass
{
    public string answerString;
    public bool isCorrect;

}
