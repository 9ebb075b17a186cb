/*
 * Serializable data shapes nested in a MonoBehaviour: Questions holds one four-option quiz item
 * with option texts, photo ids, answer ids, a rightQuestion number and media flags, while
 * Animations has no fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class TypesClass : MonoBehaviour
{
    [System.Serializable]
    public class Questions
    {
        public string enunciado;
        public bool hasmediaEnunciado;
        public string enunciadoImg;
        public string op1;
        public string op2;
        public string op3;
        public string op4;
        public string photoId1;
        public string photoId2;
        public string photoId3;
        public string photoId4;
        public int answerid1;
        public int answerid2;
        public int answerid3;
        public int answerid4;
        public int rightQuestion;
        public bool hasmedia;
        public bool answeredRight;
    }


    [System.Serializable]
    public class Animations
    {
    }
}
