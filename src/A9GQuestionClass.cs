/*
 * A sentence with blanks marked by underscores, plus the answers offered for it.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class A9GQuestionClass{

    public string question;
    public List<A9GAnswerClass> answers = new List<A9GAnswerClass>();
}
