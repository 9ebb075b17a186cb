/*
 * An answer zone in a maze level. Setup or UpdateText shows its answer text. When a collider named
 * Player enters while canActivate is set, it reports once to Maze_Manager: ChangeQuestion when
 * correct, Restart otherwise. ResetThis re-arms it.
 */
using UnityEngine;
using UnityEngine.UI;
public class Maze_Answer : MonoBehaviour
{
	 public string thisAnswer;

	 Text thisText;

	 public bool isCorrect;

	bool alreadySentR = false;
	public bool canActivate;

	public void Awake()
	{
		alreadySentR = false;
		// Inactive until the level enables it in SetupLevel or StartLevel.
		canActivate = false;
	}

	 public void Setup(string answer, bool correct) 
	 {
	 	thisAnswer = answer;
	 	isCorrect = correct;
	 	if (!thisText)
	 	{
	 		thisText = GetComponentInChildren<Text>();
	 	}
	 	thisText.text = thisAnswer;
	 }

	 public void UpdateText()
	 {
	 	if (!thisText)
	 	{
	 		thisText = GetComponentInChildren<Text>();
	 	}
	 	thisText.text = thisAnswer;
	 }

	public void OnTriggerEnter2D(Collider2D col)
	{
		if (canActivate && !alreadySentR)
		{
			if (col.name == "Player")
			{
				if ((isCorrect) && (!alreadySentR))
				{
					Maze_Manager.instance.ChangeQuestion();
					alreadySentR = true;
				}
				else
				{
					Maze_Manager.instance.Restart();
					alreadySentR = true;
				}
			}
		}
	}

	public void ResetThis()
	{
		alreadySentR = false;
	}
}
