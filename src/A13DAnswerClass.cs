/*
 * One word to place: its text and the index of the slot it belongs in.
 */
using UnityEngine;

[System.Serializable]
public class A13DAnswerClass {
    public string answerStr;
    public int position;
}
