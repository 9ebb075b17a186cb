/*
 * One picture-quiz question: its text, an image, and the answer options in button order.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class A10GQuestionClass
{
    public string question;
    public Sprite qImage;
    public List<A10GAnswerClass> answers = new List<A10GAnswerClass>();
}
