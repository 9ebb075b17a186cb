/*
 * Shows one question of a category-based team quiz and routes its result back. A question button
 * calls ReceiveQuestion with its question and category indices, which fills the question text,
 * image and presentation panel. It then creates one answer button per answer, labelled A to D. An
 * answer button calls CheckAnswer, which plays a sound and asks the step manager for another
 * question or a winner. It then destroys the answer buttons and passes the result to the question
 * button. questionCount holds how many questions are still unanswered across all categories.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class JPB_QuestionManager : MonoBehaviour
{
    public static JPB_QuestionManager instance;

    [SerializeField]
    public JPB_QuestionCategoryBehaviour[] category;

    public int currentCat = 0;
    public int currentQuestion = 0;
    /// <summary>
    /// Summed over every category in Awake and lowered by one for each answered question.
    /// </summary>
    private int questionCount = 0;

    /// <summary>
    /// Picked by answer position in SetupAnswers, covering up to four answers.
    /// </summary>
    private string[] alphabet = new string[] { "A", "B", "C", "D" };

    public Transform answerParent;
    public GameObject answerPrefab;

    public GameObject questionPresentation;

    private Image imageUi;
    private Text textUi;

    private GameObject correctPanel;

    private JPB_QuestionButtonBehaviour pickedQuestionButton;

    void Awake()
    {
        instance = this;

        correctPanel = GameObject.Find("CorrectPanel");

        // Takes the second Image and the first Text found in this object's hierarchy, so the child
        // order in the scene decides which elements are used.
        imageUi = GetComponentsInChildren<Image>()[1];
        textUi = GetComponentsInChildren<Text>()[0];

        foreach (var cat in category)
        {
            questionCount += cat.questions.Count;
        }
    }

    public void ReceiveQuestion(int q, int c, JPB_QuestionButtonBehaviour qBB)
    {
        pickedQuestionButton = qBB;
        currentCat = c;
        currentQuestion = q;
        SetupQuestion();
    }

    #region "Setup Questions"

    public void SetupQuestion()
    {

        // A category with no questions shows nothing and builds no answers.
        if (category[currentCat].questions.Count != 0)
        {
            textUi.text = category[currentCat].questions[currentQuestion].questionText;
            textUi.text[currentQuestion].ToString().ToUpper();

            if (category[currentCat].questions[currentQuestion].questionImage != null)
            {
                imageUi.sprite = category[currentCat].questions[currentQuestion].questionImage;
                // White shows the sprite untinted; clear hides the image when the question has no
                // sprite.
                imageUi.color = Color.white;
            }
            else
            {
                imageUi.color = Color.clear;
            }

            PresentQuestion();
            SetupAnswers();
        }
    }

    public void SetupAnswers()
    {
        for (int i = 0; i < category[currentCat].questions[currentQuestion].answers.Length; i++)
        {
            // Passing false keeps the prefab's local layout under answerParent.
            GameObject tempAns = Instantiate(answerPrefab, answerParent, false);
            JPB_AnswerBehaviour tempInfo = category[currentCat].questions[currentQuestion].answers[i];
            Text[] t = tempAns.GetComponentsInChildren<Text>();
            // In the prefab's hierarchy order, the first Text holds the letter and the second
            // holds the answer.
            t[1].text = tempInfo.answerText;
            t[0].text = alphabet[i];
            tempAns.GetComponent<JPB_AnswerButtonBehaviour>().thisBtnId = i;
            // Each button carries its answer index and the question button, which are the two
            // arguments CheckAnswer needs.
            tempAns.GetComponent<JPB_AnswerButtonBehaviour>().qBBParent = pickedQuestionButton;
        }
    }

    #endregion

    public void CheckAnswer(int id, JPB_QuestionButtonBehaviour qBtn)
    {
        // id is the answer index given to the button in SetupAnswers.
        JPB_AnswerBehaviour tempInfo = category[currentCat].questions[currentQuestion].answers[id];
        if(tempInfo.isCorrect == true)
        {
            CorrectAnswer();
            qBtn.ReturnResult(true);
        }
        else
        {
            WrongAnswer();
            qBtn.ReturnResult(false);
        }
    }

    public void CorrectAnswer()
    {
        SoundPlayer.instance.PlaySFX(1);

        NextQuestion();
        CleanUpAnswers();
    }

    public void WrongAnswer()
    {
        SoundPlayer.instance.PlaySFX(0);

        NextQuestion();
        CleanUpAnswers();
    }

    /// <summary>
    /// Right and wrong answers both use up a question; with two categories of three questions, the
    /// sixth answer brings the count to 0 and declares the winner.
    /// </summary>
    public void NextQuestion()
    {
        questionCount--;
        if(questionCount == 0)
        {
            JPB_StepsManager.instance.DeclareWinner();
        }
        else
        {
            JPB_StepsManager.instance.PickAnotherQuesiton();
        }
    }

    public void PresentQuestion()
    {
        questionPresentation.GetComponentsInChildren<Text>()[0].text = category[currentCat].questions[currentQuestion].questionText;
        questionPresentation.GetComponentsInChildren<Text>()[1].text = category[currentCat].categoryName;
    }

    /// <summary>
    /// Only n equal to 1 takes the singular, so n = 3 gives "3 Points to " followed by the playing
    /// team's name and " Team !".
    /// </summary>
    public void SetupCorrectScreen(int n)
    {
        string e;
        if (n != 1)
        {
             e= " Points to ";
        }
        else
        {
             e= " Point to ";
        }
        correctPanel.GetComponentsInChildren<Text>()[1].text = n + e + JPB_TeamController.instance.teams[JPB_TeamController.instance.currentlyPlayingTeam].teamName + " Team !";
    }

    public void CleanUpAnswers()
    {
        // GetComponentsInChildren also returns answerParent's own Transform and deeper children;
        // the name check spares the object named AnswersOrganizer.
        var chldrn = answerParent.gameObject.GetComponentsInChildren<Transform>();
        foreach (Transform child in chldrn)
        {
            if (child.name != "AnswersOrganizer")
            {
                Destroy(child.gameObject);
            }
        }
    }
}
