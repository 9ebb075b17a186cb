/*
 * Singleton for the door quiz. Awake finds the question text and the answer and door buttons under
 * the named organizer objects, gives each door a question index, and tells GameControl that the
 * game started. A door click calls LoadQuestion, which fills the answer buttons and fires
 * ShowQuestion. Answer buttons report back through CorrectAnswer and WrongAnswer.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OD_Question_Manager : MonoBehaviour
{
    public static OD_Question_Manager instance;
    public List<OD_Question_Class> questions = new List<OD_Question_Class>();

    private Text questionTxt;

    private List<OD_Answer_Btn> answerBtns = new List<OD_Answer_Btn>();
    private List<OD_Door_Btn> doors = new List<OD_Door_Btn>();

    private Animator anim;
    private int correctAnswers;

    private void Awake()
    {
        instance = this;
        anim = GetComponent<Animator>();
        questionTxt = GameObject.Find("QuestionTxt").GetComponent<Text>();
        answerBtns.AddRange(GameObject.Find("AnswerOrganizer").GetComponentsInChildren<OD_Answer_Btn>());
        doors.AddRange(GameObject.Find("DoorOrganizer").GetComponentsInChildren<OD_Door_Btn>());
        SetupDoors();
        GameControl.instance.StartedGame();
    }

    public void LoadQuestion(int n)
    {
        questionTxt.text = questions[n].questionTxt;
        SetupAnswers(questions[n].answers);
        anim.SetTrigger("ShowQuestion");
    }

    public void SetupDoors()
    {
        // Doors are indexed by question, so DoorOrganizer needs at least questions.Count doors.
        // Any extra doors keep index 0.
        for (int i = 0; i < questions.Count; i++)
        {
            doors[i].SetupDoor(i);
            Debug.Log("Setuped door");
        }
    }

    public void SetupAnswers(List<OD_Answer_Class> anss)
    {
        for (int i = 0; i < anss.Count; i++)
        {
            // Only the first anss.Count buttons are set up. Extra buttons keep whatever answer and
            // state they had before.
            answerBtns[i].Setup(anss[i]);
        }
    }

    public void CorrectAnswer()
    {
        A10D1AudioSystem.instance.Correct();
        anim.SetTrigger("Correct");
        correctAnswers++;
        // The game finishes only when the count equals questions.Count exactly.
        if (correctAnswers == questions.Count)
        {
            GameControl.instance.FinishGame(false);
        }
    }

    public void WrongAnswer()
    {
        A10D1AudioSystem.instance.Wrong();
    }
}
