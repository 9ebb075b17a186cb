/*
 * Runs a fill-the-gap quiz. Each question string is split on '*' into text blocks and numbered
 * drop slots, and one draggable answer is spawned for every entry in that question's answers list.
 * Other scripts report results through the static instance into CheckAnswers. A single-answer
 * question advances on its first correct report, and a multi-answer one advances once every gap is
 * filled. Advancing plays a sound and fires the Animator trigger; a later ChangeQuestion call
 * clears both holders and builds the next question. After the last question, the GameControl
 * object's finishedGame flag is set instead.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LGB_QuestionManager : MonoBehaviour
{
    /// <summary>
    /// Played in list order; currentIndex points at the question currently on screen.
    /// </summary>
    public List<LGB_QuestionClass> questions;
    public Transform answersHolder;
    public GameObject answerPrefab;
    public GameObject questionPrefab;
    public Transform questionHolder;
    public GameObject textPrefab;
    public static LGB_QuestionManager instance;

    Animator anim; 
    int currentIndex = 0;
    /// <summary>
    /// Correct drops counted on the current multi-answer question; only ChangeQuestion sets it back
    /// to zero.
    /// </summary>
    int cqCorrectAnswers = 0;
    
    private void Awake()
    {
        instance = this;
        anim = GetComponent<Animator>();
        SetupQuestion();
        GameControl.instance.StartedGame();
    }

    public void CheckAnswers(bool ic)
    {
        // A false report changes nothing. For a multi-answer question with 3 gaps, the third
        // true report calls CorrectAnswer; every true report is counted, whichever gap it came
        // from.
        if (ic)
        {
            if (!questions[currentIndex].multiAnswer)
            {
                CorrectAnswer();
            }
            else
            {
                cqCorrectAnswers++;
                if (cqCorrectAnswers == questions[currentIndex].question.Split('*').Length - 1)
                {
                    CorrectAnswer();
                }
            }
        }
    }

    public void CorrectAnswer()
    {
        // The index moves before the range check. With 4 questions, the fourth correct answer
        // makes it 4 and takes the finish branch.
        currentIndex++;
        if (currentIndex < questions.Count)
        {
            LGB_SoundPlayer.instance.PlaySfx(1);
            anim.SetTrigger("IsCorrect");
        }
        else
        {
            // Requires an object named exactly "GameControl"; no sound or animation plays for the
            // last question.
            GameControl gameClient = GameObject.Find("GameControl").GetComponent<GameControl>();
            gameClient.finishedGame = true;
        }
    }

    public void ChangeQuestion()
    {
        cqCorrectAnswers = 0;
        ClearChildren();
        SetupQuestion();
    }

    public void ClearChildren()
    {
        // GetComponentsInChildren returns the holder itself as element 0, so that entry is skipped
        // and only descendants are destroyed. Destroy takes effect at the end of the frame, so the
        // old pieces still exist while SetupQuestion adds the new ones.
        foreach (Transform child in answersHolder.GetComponentsInChildren<Transform>())
        {
            if (child != answersHolder.GetComponentsInChildren<Transform>()[0])
            {
                Destroy(child.gameObject);
            }
        }
        
        foreach (Transform child in questionHolder.GetComponentsInChildren<Transform>())
        {
            if (child != questionHolder.GetComponentsInChildren<Transform>()[0])
            {
                Destroy(child.gameObject);
            }
        }
    }

    public void PopulateAnswers()
    {
        // Each answer receives its order value along with its text, matching the numbers that
        // SetupQuestion gives the drop slots.
        for (int i = 0; i < questions[currentIndex].answers.Count; i++)
        {
            GameObject go = Instantiate(answerPrefab, answersHolder, false);
            go.GetComponent<LGB_AnswerDragger>().SetupThis(questions[currentIndex].answers[i].order, questions[currentIndex].answers[i].answer);
        }
    }

    /// <summary>
    /// Example: "I * a student.+Bye *" yields text "I ", slot 1, text " a student.\nBye ", slot 2,
    /// and then an empty trailing text block.
    /// </summary>
    public void SetupQuestion()
    {
        string s = "";
        int o = 0;

        for (int i = 0; i < questions[currentIndex].question.Length; i++)
        {
            if(questions[currentIndex].question[i] == '*')
            {
                // A text run of zero or one character before a '*' gets no text element, so a lone
                // space between two gaps is dropped.
                if (s.Length > 1)
                {
                    GameObject preGO = Instantiate(textPrefab, questionHolder, false);
                    preGO.GetComponentInChildren<Text>().text = s;
                }
                
                GameObject go = Instantiate(questionPrefab, questionHolder, false);
                o++;
                go.GetComponent<LGB_QuestionDropper>().order = o;

                s = "";
            }
            else if(questions[currentIndex].question[i] == '+')
            {
                s += "\n";
            }
            else
            {
                s += questions[currentIndex].question[i];
            }
        }
        // The text after the last '*' is always added, even when it is empty.
        GameObject so = Instantiate(textPrefab, questionHolder, false);
        so.GetComponentInChildren<Text>().text = s;

        PopulateAnswers();
    }
}
