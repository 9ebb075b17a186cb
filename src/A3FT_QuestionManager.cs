/*
 * Runs the family-tree matching game. On Awake the manager collects every drop slot under
 * FamilyTree. It then deals each slot's answer text to a dragger in the answer panel in random
 * order, giving the dragger and its slot the same index. A slot that receives a matching dragger
 * marks it answered and calls AddToAnswered. When the count reaches the number of slots,
 * GameControl is flagged finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.Events;

[System.Serializable]
public class A3FT_Answer {
	public string answer;
}

public class A3FT_Dragger : MonoBehaviour, UnityEngine.EventSystems.IDragHandler, UnityEngine.EventSystems.IBeginDragHandler, UnityEngine.EventSystems.IEndDragHandler {
	private Text thisText;
	private A3FT_Answer thisAnswer;

	public Transform toMove;

	public bool answered = false;

	public int index;

	void Awake () {
		thisText  = GetComponentInChildren<Text>();
		// The text child, not the button itself, is what travels during a drag.
		toMove = thisText.transform;
	}

	public void SetupThis (int rIndex, A3FT_Answer receivedA) {
		thisAnswer = receivedA;
		thisText = GetComponentInChildren<Text>(); // the manager's Awake may come before this one's
		thisText.text = thisAnswer.answer;
		index = rIndex;
	}

	#region IDraggable implementation

	public void OnBeginDrag (UnityEngine.EventSystems.PointerEventData data)
	{
		// Turning off the text's raycast lets the drop raycast reach the slot underneath instead
		// of hitting the dragged text.
		thisText.raycastTarget = false;
		// Detaches the text from the button so it moves independently while dragged.
		toMove.parent = transform.parent.parent;
	}


	public void OnDrag (UnityEngine.EventSystems.PointerEventData data)
	{
		// Velocity restarts at zero on each call and the smooth time is 0.01 s, so the text lands
		// almost exactly on the pointer every frame.
		Vector2 velocity = Vector2.zero;
        toMove.position = Vector2.SmoothDamp(toMove.position,data.position,ref velocity,0.01f);
	}

	public void OnEndDrag (UnityEngine.EventSystems.PointerEventData data)
	{
		// OnDrop has already run by now. An accepted answer stays under its slot, is shrunk to
		// 0.9, and its button is hidden.
		if(answered == false) {
			toMove.parent = transform;
		}
		else {
			toMove.localScale = new Vector3(0.9f,0.9f,0.9f);
			GetComponent<Image>().raycastTarget = false;
			gameObject.SetActive(false);
		}
	}

	#endregion
}

[Serializable]
public class A3FT_Question {
	public string questionName;
	public A3FT_Answer thisAnswer;
}

public class A3FT_QuestionManager : MonoBehaviour {
	public List<A3FT_Dropper> questions;
	private Animator canvasAnim;

	private int questionsAnswered;
	private Transform answerContainer;
	private List<int> possibleAnswers = new List<int>();

	void Awake () {
		canvasAnim = GameObject.Find("A3FTCanvas").GetComponent<Animator>();
		List<A3FT_Dropper> questionsTemp = new List<A3FT_Dropper>();
		answerContainer = GameObject.Find("AnswerPanel").transform;
		questionsTemp.AddRange(GameObject.Find("FamilyTree").GetComponentsInChildren<A3FT_Dropper>());

		for (int i = 0; i < questionsTemp.Count; i++) {
			possibleAnswers.Add(i);
		}

		GameControl game_logic = GameObject.Find("GameControl").GetComponent<GameControl>();
		
        game_logic.finishedGame = false;
        game_logic.ended = false;
		

		questions.AddRange(questionsTemp);
		PrepareAnswers();
	}

	public void PrepareAnswers() {

		for(int i = 0; i < questions.Count; i++) {
			// Example: with three slots, possibleAnswers starts as [0,1,2]. Drawing position 1
			// gives index 1, so dragger 0 shows slot 1's answer, and the list shrinks to [0,2]; no
			// index is dealt twice.
			int randomTemp = UnityEngine.Random.Range(0,possibleAnswers.Count);
			int index = possibleAnswers[randomTemp];
			answerContainer.GetComponentsInChildren<A3FT_Dragger>()[i].SetupThis(index,questions[index].thisQuestion.thisAnswer);
			questions[index].index = index;
			possibleAnswers.RemoveAt(randomTemp);
		}
	}

	public void AddToAnswered() {
		questionsAnswered++;
		// Each accepted drop adds one, so equality means every slot has been filled.
		if(questionsAnswered == questions.Count) {
			GameControl game_logic = GameObject.Find("GameControl").GetComponent<GameControl>();
        	game_logic.finishedGame = true;
		}
	}

	public IEnumerator WonGame() {
		canvasAnim.SetTrigger("Won");
		yield return new WaitForSecondsRealtime(4f);
		GameControl game_logic = GameObject.Find("GameControl").GetComponent<GameControl>();
        game_logic.finishedGame = true;
		game_logic.ended = true;
	}
}
