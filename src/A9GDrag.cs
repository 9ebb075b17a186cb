/*
 * A draggable answer whose child Text follows the pointer. A9GDrop reads thisAnswer and sets
 * answered when the answer lands on its matching blank.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class A9GDrag : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    public Text dragTxt;
    public CanvasGroup thisCG;
    public A9GAnswerClass thisAnswer;
    public void Awake(){
        dragTxt = GetComponentInChildren<Text>();
    }

    public bool answered = false;
    
    public void SetupThis(A9GAnswerClass receiveAnswer){
        dragTxt = GetComponentInChildren<Text>();
        thisAnswer = receiveAnswer;
        dragTxt.text = thisAnswer.answer;
        answered = false;
    }

    #region DragAndDrop LOL

    public void OnDrag(PointerEventData data){
        Vector2 velocity = Vector2.zero;
        dragTxt.transform.position = Vector2.SmoothDamp(dragTxt.transform.position, data.position, ref velocity, .015f);
    }
    public void OnBeginDrag(PointerEventData data){
        dragTxt.transform.parent = GameObject.Find("CanvasA9").transform;
        // While dragging, raycasts pass through the text so the blank underneath receives OnDrop.
        // OnDrop runs before OnEndDrag, so an answer that was just placed has its text cleared
        // below.
        dragTxt.raycastTarget = false;
    }
    public void OnEndDrag(PointerEventData data){
        dragTxt.raycastTarget = true;
        if(answered){
            dragTxt.text = "";
        }
        dragTxt.transform.parent = transform;
    }

    #endregion
}
