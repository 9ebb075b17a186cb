/*
 * Inspector-editable data for one dialog line: subtitle, voice clip, speaker index and side, an
 * announcer flag and an optional question.
 */
using UnityEngine;

[System.Serializable]
public class A10D1DialogClass
{
    public string dialogSubtitle;
    public bool isAnnouncer;
    public AudioClip dialogAudio;
    public A10D1QuestionClass question;
    public int charId;
    public bool leftTalking;


}
