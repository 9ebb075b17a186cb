/*
 * Deals each question onto four randomly chosen picture slots. One slot gets the correct sprite
 * and the others get distinct random sprites, and the question's name is shown. The pictures' drag
 * script calls AnsweredRight through the static instance, which shows the question's character and
 * plays its clip. When no questions remain, StartAQuestion flags GameControl finished instead.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class ProfGame_GameController : MonoBehaviour {

	[Serializable]
	public class Questao {
		/// <summary>
		/// Index into objects of the sprite that answers this question.
		/// </summary>
		public int spriteRight;
		public Sprite spriteCharacter;
		public string name;
		public AudioClip clip;
	}
	public List<Sprite> objects;
	public List<Questao> questoes;
	public List<Image> modelObjects;
	private Text txtNome;

	private int actualQuestion = 0;

	public static ProfGame_GameController instance;
	public Sprite spriteBase;

	private bool ended = false;
	private bool finishedGame = false;

    AudioSource audioSource;

	void Awake() {
		instance = this;
		txtNome = GameObject.Find("TxtNome").GetComponent<Text>();
		StartAQuestion();

		//GameControl (estadoJogo)
		GameControl game_logic = GameObject.Find("GameControl").GetComponent<GameControl>();
		ended = false;
		finishedGame = false;

		game_logic.ended = false;
		game_logic.finishedGame = false;
		game_logic.failedGame = false;

        audioSource = this.gameObject.AddComponent<AudioSource>();
        audioSource.loop = false; // The AudioClip won't loop
        audioSource.playOnAwake = false; // Set the AudioClip not to play on awake
	}

	public void AnsweredRight() {
		GameObject.Find("ImgBase").GetComponent<Image>().sprite = questoes[actualQuestion-1].spriteCharacter;
		GetComponent<Animator>().SetTrigger("right");
        audioSource.clip = questoes[actualQuestion-1].clip;
        audioSource.Play();
	}

	private void StartAQuestion() {
		if(actualQuestion >= questoes.Count) {
			win();
			return;
		}

		GameObject.Find("ImgBase").GetComponent<Image>().sprite = spriteBase;

		List<Sprite> questionHolder = new List<Sprite>();
		questionHolder.AddRange(objects);

		List<Image> objectHolder = new List<Image>();
		List<Image> modelObjectsHolder = new List<Image>();
		modelObjectsHolder.AddRange(modelObjects);

		txtNome.text = questoes[actualQuestion].name;

		// Picks four distinct slots by removing each pick, so modelObjects needs at least four
		// entries. Because slot order is random, the right one is not always in the same place.
		for(int i = 0; i < 4; i++) {
			int randomIndex = UnityEngine.Random.Range(0,modelObjectsHolder.Count);
			objectHolder.Add(modelObjectsHolder[randomIndex]);
			modelObjectsHolder.RemoveAt(randomIndex);
		}

		for(int i = 0; i < 4; i++) {
			Sprite actualSprite;
			if(i == 0) {
				int rightSpriteIndex = questoes[actualQuestion].spriteRight;
				actualSprite = questionHolder[rightSpriteIndex];
				objectHolder[i].gameObject.GetComponent<ProfGame_DragNDrop>().rightOne = true;
				// Removing the right sprite first keeps the three distractors from repeating it.
				questionHolder.RemoveAt(rightSpriteIndex);
			}
			else {
				int randomIndex = UnityEngine.Random.Range(0,questionHolder.Count);
				actualSprite = questionHolder[randomIndex];
				objectHolder[i].gameObject.GetComponent<ProfGame_DragNDrop>().rightOne = false;
				questionHolder.RemoveAt(randomIndex);
			}


			objectHolder[i].sprite = actualSprite;
			objectHolder[i].gameObject.transform.localPosition = Vector3.zero;
			objectHolder[i].gameObject.transform.localScale = new Vector3(1f,1f,1f);
		}

		// This is advanced after dealing, so during a question actualQuestion is one past it, and
		// AnsweredRight reads index actualQuestion-1. Example: after the first deal it is 1 and
		// questoes[0] is used.
		actualQuestion++;
	}

	//Tells the GameControl that the game was finished
	private void win()
    {
        GameControl game_logic = GameObject.Find("GameControl").GetComponent<GameControl>();
        game_logic.finishedGame = true;
    }
}
