/*
 * Serializable data for one quiz question: its text, audio clip, background sprite and answers,
 * each answer carrying its own correct flag.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class A1M2QuestionClass
{
    public string questionString;
    public AudioClip questionAC;
    public Sprite background;
    public List<A1M2AnswerClass> answers = new List<A1M2AnswerClass>();
}

[System.Serializable]
public class A1M2AnswerClass
{
    public string answerString;
    public bool isCorrect;
}
