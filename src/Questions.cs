/*
 * Question data for ControllerQuestions: a title, four choice texts and rightAnswer, numbered 1 to
 * 4; hasTitle says whether the title is shown.
 */
using System.Collections.Generic;
using UnityEngine;

public class Questions : MonoBehaviour
{
    [System.Serializable]
    public class QuestionInfo
    {
        public string enunciado;
        public string question1;
        public string question2;
        public string question3;
        public string question4;
        public int rightAnswer;
    }

    [SerializeField]
    public List<QuestionInfo> questions;

    public bool hasTitle;

}
