/*
 * Shows answer buttons for a dialog line's question and reacts to the chosen answer.
 * A10D1DialogManager calls SetupQuestion with the question and the speech entry just shown, and
 * buttons are filled in order up to the number of answers. On CorrectAnswer the entry's subtitle
 * is rewritten with the correct answer in its blanks, the correct sound plays, the dialog moves on
 * and all buttons are hidden. WrongAnswer only plays the wrong sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class A10D1QuestionManager : MonoBehaviour
{
    public static A10D1QuestionManager instance;
    public Transform answerOrganizer;

    private List<A10D1AnswerButton> buttons = new List<A10D1AnswerButton>();
    private A10D1QuestionClass currentQuestion;
    private A10DSpeakBehaviour currentSpeak;

    private Animator anim;
    private void Awake()
    {
        instance = this;
        anim = GetComponent<Animator>();
        // Buttons are collected in hierarchy order, which decides which answer each button shows.
        for (int i = 0; i < answerOrganizer.childCount - 1; i++)
        {
            if (answerOrganizer.GetComponentsInChildren<A10D1AnswerButton>()[i])
            {
                buttons.Add(answerOrganizer.GetComponentsInChildren<A10D1AnswerButton>()[i]);
            }


        }
        // Buttons stay hidden until a question is set.
        HideAllButtons();
        GameControl.instance.StartedGame();
    }

    public void CorrectAnswer()
    {
        // This must run before GoToNextDialog, because AnsweredString reads the dialog manager's
        // currentIndex, which still points at the answered line at this point.
        GetCorrectAnswer();
        A10D1AudioSystem.instance.Correct();
        A10D1DialogManager.instance.GoToNextDialog();
        HideAllButtons();
    }

    public void WrongAnswer()
    {
        A10D1AudioSystem.instance.Wrong();
    }

    IEnumerator WaitToDo()
    {
        yield return new WaitForSecondsRealtime(1);

    }

    public void SetupQuestion(A10D1QuestionClass question, A10DSpeakBehaviour speak)
    {
        currentQuestion = question;
        currentSpeak = speak;
        SetupButtons();
    }
    /// <summary>
    /// Buttons beyond the answer count are not touched, so they stay hidden from the last
    /// HideAllButtons call.
    /// </summary>
    public void SetupButtons()
    {
        for (int i = 0; i < buttons.Count; i++)
        {
            if (i < currentQuestion.answers.Count)
            {
                buttons[i].SetupButton(currentQuestion.answers[i]);
                buttons[i].gameObject.SetActive(true);
            }
        }

    }

    public void HideAllButtons()
    {
        for (int i = 0; i < buttons.Count; i++)
        {
            buttons[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Writes the first answer marked isCorrect into the current speech entry; if none is marked,
    /// the text stays unchanged. The returned value is always 0.
    /// </summary>
    public int GetCorrectAnswer()
    {
       
        for (int i = 0; i < currentQuestion.answers.Count; i++)
        {
            if (currentQuestion.answers[i].isCorrect)
            {
                currentSpeak.ChangeText(AnsweredString(currentQuestion.answers[i].answer));
                break;
            }
        }


        return 0;

    }
 
    /// <summary>
    /// Replaces each blank word in the current line's subtitle with the answer. Words are split on
    /// single spaces. A word of two or more characters that starts with '_' counts as a blank if it
    /// ends with '_', '.' or ',', and a final period or comma is kept. Example: "The sky is ___."
    /// with "blue" becomes "The sky is blue.". Words are rejoined with single spaces and the
    /// trailing space is trimmed.
    /// </summary>
    public string AnsweredString(string answer)
    {

        int  currentIndex;
        string dialogSub, newSub = "";
        currentIndex = A10D1DialogManager.instance.currentIndex;
        dialogSub = A10D1DialogManager.instance.dialogs[currentIndex].dialogSubtitle;
        List<string> dialogSplit = new List<string>();
        dialogSplit.AddRange(dialogSub.Split(' '));
        for (int i = 0; i < dialogSplit.Count; i++)
        {
            if (dialogSplit[i].Length > 1)
            {
                if (dialogSplit[i][0] == '_' && dialogSplit[i][dialogSplit[i].Length - 1] == '_')
                {
                    dialogSplit[i] = answer;
                }
                else if (dialogSplit[i][0] == '_' && dialogSplit[i][dialogSplit[i].Length - 1] == '.')
                {
                    dialogSplit[i] = answer + ".";
                }
                else if (dialogSplit[i][0] == '_' && dialogSplit[i][dialogSplit[i].Length - 1] == ',')
                {
                    dialogSplit[i] = answer + ",";
                }

            }
            newSub = newSub + dialogSplit[i] + " ";

        }
        return newSub.TrimEnd();

    }
}
