/*
 * Serializable question: its text, an image, and an array of possible answers.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class JPB_QuestionBehaviour
{
    public string questionText;
    public Sprite questionImage;
    public JPB_AnswerBehaviour[] answers;
}
