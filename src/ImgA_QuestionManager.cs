/*
 * Serializable data for an image quiz, where each question has a text and a list of image answers
 * flagged right or wrong. The manager is a static singleton. It gathers the answer buttons under
 * answerOrganizer and loads the current question into them. It advances the index on each right
 * answer, firing "Correct" while questions remain and the finish animation after the last one. A
 * wrong answer only fires "Wrong".
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
[Serializable]
public class ImgA_Question
{
   public string questionStr;

   public List<ImgA_AnswerClass> answers = new List<ImgA_AnswerClass>();
}

[Serializable]
public class ImgA_AnswerClass
{
    public bool isCorrect;

    public Sprite spr;

}
public class ImgA_QuestionManager : MonoBehaviour
{	
	public static ImgA_QuestionManager instance;
	public List<ImgA_Question> questions = new List<ImgA_Question>();
	public Transform answerOrganizer;
	public Text questionTxt;

	/// <summary>
	/// Button i shows answer i, so there must be at least as many buttons as any question has
	/// answers. Extra buttons keep their previous setup.
	/// </summary>
	List<ImgA_AnswerBtn> answerBtns =  new List<ImgA_AnswerBtn>();

	int currentIndex = 0;
	Animator anim;
	public Animator finishAnim;

	bool finishedGame = false;
	bool ended = false;
	public void Awake()
	{
		instance = this;
        answerBtns.AddRange(answerOrganizer.GetComponentsInChildren<ImgA_AnswerBtn>());
        anim = this.GetComponent<Animator>();
        SetupQuestion();
        GameControl.instance.StartedGame();
        // Clears GameControl's end-of-game flags so a new round starts unfinished.
        GameObject.Find("GameControl").GetComponent<GameControl>().ended = false;
        GameObject.Find("GameControl").GetComponent<GameControl>().finishedGame = false;
        GameObject.Find("GameControl").GetComponent<GameControl>().failedGame = false;
    }

    public void SetupQuestion()
    {
    	questionTxt.text = questions[currentIndex].questionStr;
    	SetupButtons();
    }

    public void SetupButtons()
    {
    	for (int i = 0; i < questions[currentIndex].answers.Count; i++)
    	{
    		answerBtns[i].SetupThis(questions[currentIndex].answers[i]);
    	}
    }

    public void RightAnswer()
    {
    	currentIndex++;
    	if (currentIndex < questions.Count)
    	{
    		anim.SetTrigger("Correct");
    	}
    	else
    	{
    		FinishGame();
    	}
    }

    public void WrongAnswer()
    {
    	anim.SetTrigger("Wrong");
    }

    void FinishGame()
    {
        WinGame();
        Debug.Log("Game Finished");
    }

    public void WinGame()
    {
        finishAnim.SetTrigger("Success");
        GameObject.Find("GameControl").GetComponent<GameControl>().finishedGame = true;
    }
}
