/*
 * One ordering question: its prompt and the words, each tagged with its slot index.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class A13DQuestionClass {
	public string questionStr;
	public List<A13DAnswerClass> answers = new List<A13DAnswerClass>();
}
