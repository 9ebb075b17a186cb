/*
 * Runs ordering questions built from prefabs. SetupQuestion makes one slot per answer, numbered
 * from 0, and one dragger per answer. Each correct drop raises correctAnswers. When it equals the
 * answer count, the Correct animation plays and the index advances. Two seconds later the old
 * slots and words are destroyed and the next question is built, or GameControl.FinishGame is
 * called after the last one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class A13DQuestionManager : MonoBehaviour {
	public static A13DQuestionManager instance;
	public List<A13DQuestionClass> questions = new List<A13DQuestionClass>();
	public GameObject answerPrefab, questionPrefab;
	public Transform answersOrganizer, questionsOrganizer;

	int currentIndex;
	int correctAnswers;

	Animator anim;

	void Awake () {
		instance = this;

		currentIndex = 0;
		anim = GetComponent<Animator>();
		SetupQuestion();
		GameControl.instance.StartedGame();
	}

	public void SetupQuestion () {
		for (int i = 0; i < questions[currentIndex].answers.Count; i++) {
			// Slot numbers follow loop order, so an answer with position p matches the p-th slot
			// created.
			A13DDropper qPrefabInstance = Instantiate(questionPrefab, questionsOrganizer, false).GetComponent<A13DDropper>();
			qPrefabInstance.SetupThis(i);
		}
		SetupAnswer();
	}

	public void SetupAnswer () {
		for (int i = 0; i < questions[currentIndex].answers.Count; i++) {
			A13DDragger aPrefabInstance = Instantiate(answerPrefab, answersOrganizer, false).GetComponent<A13DDragger>();
			aPrefabInstance.SetupThis(questions[currentIndex].answers[i]);
		}
	}

	public void CorrectAnswer () {
		correctAnswers++;
		A10D1AudioSystem.instance.Correct();
		if (correctAnswers == questions[currentIndex].answers.Count) {
			anim.SetTrigger("Correct");
			// The coroutine starts with its wait, so currentIndex and correctAnswers are already
			// updated when it resumes.
			StartCoroutine(WaitForNext());
			currentIndex++;
			correctAnswers = 0;
		}
	}

	public void WrongAnswer () {
		anim.SetTrigger("Wrong");
		A10D1AudioSystem.instance.Wrong();
	}

	public void CleanOrganizers () {
		for (int i = 0; i < answersOrganizer.childCount; i++) {
			// Destroy takes effect at the end of the frame, so the component list keeps its length
			// while this loop indexes it.
			Destroy(answersOrganizer.GetComponentsInChildren<A13DDragger>()[i].gameObject);
		}
		for (int i = 0; i < questionsOrganizer.childCount; i++) {
			Destroy(questionsOrganizer.GetComponentsInChildren<A13DDropper>()[i].gameObject);
		}
	}

	IEnumerator WaitForNext () {
		// This wait uses scaled time, so it pauses while Time.timeScale is 0.
		yield return new WaitForSeconds(2);
		if (currentIndex < questions.Count) {
			CleanOrganizers();
			SetupQuestion();
		} else {
			GameControl.instance.FinishGame();
		}
	}
}
