/*
 * An Inspector-editable question: the picture to guess and its answer choices.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class R2S_QuestionClass
{
    public Sprite questionSprite;
    public List<R2S_AnswerClass> answers = new List<R2S_AnswerClass>();
}
