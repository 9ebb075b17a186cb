/*
 * A clickable map point that carries one question. Clicking it hands the question to the question
 * manager, plays the "Dissapear" trigger, and disables the button so each point can be used only
 * once.
 */
using UnityEngine;
using UnityEngine.UI;


public class A19M_MapPoints : MonoBehaviour
{
    public A19M_QuestionClass question;

    private Button thisBtn;
    private Animator anim;

    public void Awake()
    {
        thisBtn = GetComponent<Button>();
        thisBtn.onClick.AddListener(HandleClick);
        anim = GetComponent<Animator>();
    }

    public void HandleClick()
    {
        A19M_Questionmanager.instance.ReceiveQuestion(question);

        anim.SetTrigger("Dissapear");
        thisBtn.interactable = false;
    }


}
