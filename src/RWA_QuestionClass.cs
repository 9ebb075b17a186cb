/*
 * An Inspector-editable question: the prompt, a category label, an optional picture and the answer
 * choices.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class RWA_QuestionClass
{
    public string question;
    public string category;
    public Sprite qImage; 
    public List<RWA_AnswerClass> answers;
}
