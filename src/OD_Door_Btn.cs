/*
 * Door button that loads the question at its index through OD_Question_Manager, switches to the
 * opened sprite, and disables itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class OD_Door_Btn : MonoBehaviour
{
    private int index = 0;
    public Sprite opened;
    private Button thisBtn;

    private void Awake()
    {
        if (!thisBtn)
        {
            thisBtn = GetComponent<Button>();
            thisBtn.onClick.AddListener(HandleClick);
        }
    }

    public void HandleClick()
    {
        OD_Question_Manager.instance.LoadQuestion(index);
        GetComponent<Image>().sprite = opened;
        thisBtn.interactable = false;
    }

    public void SetupDoor(int n)
    {
        // Uses the same guard as Awake, so whichever runs first adds HandleClick only once.
        if (!thisBtn)
        {
            thisBtn = GetComponent<Button>();
            thisBtn.onClick.AddListener(HandleClick);
        }
        index = n;
    }
}
