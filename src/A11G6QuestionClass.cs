/*
 * One drag-and-drop question: title, the picture to drop on, and the answer labels in dragger
 * order.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class A11G6QuestionClass {
    public string questionTitle;
    public Sprite questionImage;
    public List<A11G6AnswerClass> answers = new List<A11G6AnswerClass>();
}
