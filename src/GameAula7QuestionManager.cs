/*
 * Holds a serialized list of questions and, on Awake, caches the Animator on the same GameObject;
 * it shows and scores nothing itself.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameAula7QuestionManager : MonoBehaviour
{
    [SerializeField]
    public List<GameAula7QuestionBehaviour> questions = new List<GameAula7QuestionBehaviour>();

private int currentIndex = 0;

private Animator anim;

    private void Awake()
    {
        anim = GetComponent<Animator>();
    }

}
