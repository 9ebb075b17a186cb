/*
 * One question for the step game: its text, an image and the answer options.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class A14LQuestionClass
{        
    public string questionName;
    public Sprite questionImage;
    public List<A14LAnswerClass> answers = new List<A14LAnswerClass>();

}
