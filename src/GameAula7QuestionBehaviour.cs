/*
 * Serializable question data holding a title, an optional image and its list of answers, set in
 * the Inspector.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class GameAula7QuestionBehaviour
{
    public string questionTitle;
    public Sprite questionImage;
    public List<GameAula7AnswerBehaviour> answersQuestion = new List<GameAula7AnswerBehaviour>();


}
