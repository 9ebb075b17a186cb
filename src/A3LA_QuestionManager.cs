/*
 * Steps through a list of picture questions one at a time. Start launches a coroutine that can
 * wait for the resource finder and swap in its sprites. The coroutine then locates the drop slot
 * and the answer draggers and shows the first question. Each correct drop plays a trigger and a
 * sound. One real-time second later the next question appears, or after the last one GameControl
 * is flagged finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using UnityEngine.Events;

[Serializable]
public class A3LA_Question {
	public string name;
	public List<A3LA_Answer> answers;
	public Sprite sprite;
	public string spriteResources;
}

public class A3LA_QuestionManager : MonoBehaviour {
	public List<A3LA_Question> questions;
	public Animator anim;
	public bool hasGameResources = false;
	public AudioClip correct;

	private int currentIndex = 0;
	private List<A3LA_AnswerDragger> answersGO = new List<A3LA_AnswerDragger>();
	private A3LA_QuestionDropper questionDropper;
	private AudioSource audio;

	private void Start() {
		StartCoroutine(fakeStart());
	}

	private IEnumerator fakeStart() {
		GameControl.instance.StartedGame();

		if(hasGameResources) {
			GamesResourcesFinder gamesResourcesFinder = GamesResourcesFinder.instance;
			// Sprites are requested only after the finder reports ready, polling once per frame.
			while(gamesResourcesFinder.gameReady == false) {
				yield return new WaitForEndOfFrame();
			}
			for(int i = 0; i < questions.Count; i++) {
				questions[i].sprite = gamesResourcesFinder.AskForImage(questions[i].spriteResources);
			}
		}
		
		audio = GetComponent<AudioSource>();
		questionDropper = GameObject.Find("QuestionContainer").GetComponentInChildren<A3LA_QuestionDropper>();
		answersGO.AddRange(GameObject.Find("AnswerContainer").GetComponentsInChildren<A3LA_AnswerDragger>());
		SetupQuestion();
	}

	public void SetupQuestion() {
		if(questions[currentIndex] != null) {
			questionDropper.SetupThis(questions[currentIndex]);
			SetupAnswers();
		}
	}
	public void SetupAnswers() {
		// There must be at least as many draggers under AnswerContainer as the question has
		// answers; any extra draggers keep their previous text.
		for(int i = 0; i < questions[currentIndex].answers.Count; i++) {
			answersGO[i].SetupThis(questions[currentIndex].answers[i]);
		}
	}

	public void CorrectAnswer() {
		// Example: with three questions, the third correct drop makes currentIndex 3, which fails
		// the bound check and ends the game.
		currentIndex++;
		anim.SetTrigger("Correct");
		CorrectSound();
		if(currentIndex < questions.Count) {
			StartCoroutine(WaitBeforeSetup());
		}
		else {
			EndThis();
		}
	}

	public void DeactiveAnswers() {
		for(int i = 0; i < answersGO.Count; i++) {
			answersGO[i].gameObject.SetActive(false);
		}
	}

	public void EndThis() {
        GameControl game_logic = GameObject.Find("GameControl").GetComponent<GameControl>();
        game_logic.finishedGame = true;
	}

	void CorrectSound() {
		audio.clip = correct;
		audio.Play();
	}

	IEnumerator WaitBeforeSetup() {
		yield return new WaitForSecondsRealtime(1f);
		SetupQuestion();
	}
}
