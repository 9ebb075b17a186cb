/*
 * Runs the end-of-exercise screen: it shows the score from the QuestionsController counters and
 * unlocks its buttons after 1.5 real seconds. On a non-pronunciation exercise the first advance
 * press lists every question with its right option, marks wrong answers and disables retry; the
 * next press clears the counters and finishes the exercise. Retry clears the counters and restarts
 * only when GeneralScript allows retries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
#pragma warning disable 0219, 0649
public class endController : MonoBehaviour
{
    GeneralScript general;

    [SerializeField]
    public GameObject objQuestion;
    public Sprite wrongOpt;
    public Color colorWrong;
    public bool pronuncia;

    private void Start()
    {
        general = GeneralScript.instance;
        // Reads the static counters before any button can clear them.
        GameObject.Find("txtAcertos").GetComponent<Text>().text = "You got " + QuestionsController.QAcertos + "/" + QuestionsController.QTotal;
        StartCoroutine(waitToFree());
    }

    public void ListQuestions(List<TypesClass.Questions> quests)
    {
        // Pronunciation exercises list nothing; avancar then finishes directly.
        if (pronuncia)
        {
        }
        else
        {
            // showRightWrong stops the list from being built twice.
            if (!showRightWrong)
            {

                Transform content = transform.Find("Scroll Questoes").Find("Viewport").Find("Content");
                foreach (var q in quests)
                {
                    Text current = Instantiate(objQuestion, content).GetComponent<Text>();
                    string rightop = "";
                    Debug.Log(q.rightQuestion);
                    // rightQuestion 1 to 4 picks op1 to op4; any other value leaves the answer
                    // empty.
                    switch (q.rightQuestion)
                    {
                        case 1:
                            rightop = q.op1;
                            break;
                        case 2:
                            rightop = q.op2;
                            break;
                        case 3:
                            rightop = q.op3;
                            break;
                        case 4:
                            rightop = q.op4;
                            break;
                    }

                    string enunciado = GlobalClasses.ImgOnSentence(q.enunciado);
                    // A 30-character prompt becomes its first 24 characters plus "...", so each
                    // line stays short.
                    if (enunciado.Length > 24)
                    {
                        enunciado = enunciado.Remove(24);
                        enunciado += "...";
                    }

                    current.text = enunciado.Trim() + " - " + rightop;

                    if (!q.answeredRight)
                    {
                        // Wrong answers swap the row's image to wrongOpt tinted colorWrong; right
                        // answers keep the prefab's default.
                        Image imgCurrent = current.gameObject.GetComponentInChildren<Image>();
                        imgCurrent.sprite = wrongOpt;
                        imgCurrent.color = colorWrong;
                    }
                }
                showRightWrong = true;

                var transformArr = new List<RectTransform>();
                for (int i = 0; i < transform.childCount; i++)
                {
                    transformArr.Add(transform.GetChild(i).GetComponent<RectTransform>());
                }
                // Lifts every direct child by 75 units once the list is shown.
                for (int i = 0; i < transformArr.Count; i++)
                {
                    transformArr[i].anchoredPosition += new Vector2(0, 75);
                }

            }

        }


    }

    /// <summary>
    /// Stays false for the first 1.5 seconds and after a finish or retry, so both buttons ignore
    /// presses then.
    /// </summary>
    bool canEnd = false;
    bool showRightWrong = false;
    IEnumerator waitToFree()
    {
        yield return new WaitForSecondsRealtime(1.5f);
        canEnd = true;
    }

    public void avancar()
    {
        if (canEnd)
        {
            // First press reveals the list and disables retry; any later press, or any press on a
            // pronunciation exercise, finishes.
            if (!showRightWrong && !pronuncia)
            {
                ListQuestions(GeneralScript.instance.questions);

                Button btnReiniciar = transform.Find("ReiniciarBtn").GetComponent<Button>();
                btnReiniciar.interactable = false;
            }
            else
            {
                QuestionsController.QAcertos = 0;
                QuestionsController.QTotal = 0;
                general.FinishExercise();
                // Clearing canEnd blocks repeated presses while GeneralScript moves on.
                canEnd = false;
            }

        }

    }

    public void resetar()
    {
        if (canEnd)
        {
            // Without canRetry the press does nothing and canEnd stays true.
            if (general.canRetry)
            {
                QuestionsController.QAcertos = 0;
                QuestionsController.QTotal = 0;
                general.ResetExercise();
                canEnd = false;
            }

        }

    }
}
