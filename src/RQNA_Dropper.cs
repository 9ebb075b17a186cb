/*
 * Drop target for one question. Setup gives it the question text, its index and how many answers
 * it takes. OnDrop accepts an RQNA_Dragger with the same index and reports each match to
 * RQNA_Manager. A single-answer target writes the answer into AnswerPart. A multi-answer target
 * spawns textToSpawn under QuestionPart.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class RQNA_Dropper : MonoBehaviour, IDropHandler
{
    private Text answerTxt;
    public int index = 0;
    private Text questionTxt;
    public int nAnswers = 0;
    public bool isLarge = false;
    public GameObject textToSpawn;
    private Animator anim;
    public void Awake()
    {
        anim = GetComponent<Animator>();
        // Large targets never set answerTxt, so they work only with nAnswers above 1.
        if (!isLarge)
        {
            answerTxt = transform.Find("AnswerPart").GetComponentInChildren<Text>();
            questionTxt = transform.Find("QuestionPart").GetComponentInChildren<Text>();
        }
        else
        {
            questionTxt = GetComponentInChildren<Text>();
        }
    }

    public void Setup(string quest, int indx, int nAnswer = 1)
    {
        questionTxt.text = quest;
        nAnswers = nAnswer;
        index = indx;
    }

    public void OnDrop(PointerEventData data)
    {
        // Only an unanswered RQNA_Dragger is accepted, so each answer is counted at most once.
        if (data.pointerDrag.GetComponent<RQNA_Dragger>() && !data.pointerDrag.GetComponent<RQNA_Dragger>().isAnswered)
        {
            RQNA_Dragger dragger = data.pointerDrag.GetComponent<RQNA_Dragger>();

            if (index == dragger.index)
            {
                dragger.isAnswered = true;
                if (nAnswers > 1)
                {
                    GameObject go = Instantiate(textToSpawn, transform.Find("QuestionPart").transform, false);
                    go.GetComponent<Text>().text = dragger.thisAnswer.answerStr;
                }
                else
                {
                    anim.SetTrigger("CorrectAnswer");
                    answerTxt.text = dragger.thisAnswer.answerStr;
                }
                RQNA_Manager.instance.CorrectAnswer();
            }
            else
            {
                anim.SetTrigger("WrongAnswer");
            }
        }
    }
}
