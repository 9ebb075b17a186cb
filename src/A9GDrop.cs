/*
 * One word slot of the sentence. Blanks get an index, and plain words keep the default 9. A drop
 * is accepted only when the dragged answer is correct, targets this index and hasn't been placed
 * already.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class A9GDrop : MonoBehaviour, IDropHandler {

    private Text thisText;
    public int index = 9;
    public void Awake(){
        thisText = GetComponent<Text>();
    }

    public void SetupThis(string txt, int id = 9){
        thisText = GetComponent<Text>();
        index = id;
        thisText.text = txt;
    }

    #region Should it drammmop

    public void OnDrop(PointerEventData data){
        if(data.pointerDrag.gameObject.GetComponent<A9GDrag>()){
            A9GDrag receivedDrag = data.pointerDrag.gameObject.GetComponent<A9GDrag>();
            if(receivedDrag.thisAnswer.isCorrect){
                // An accepted drop marks the answer as used, fills in this slot and notifies the
                // manager. Any other drop only plays the wrong sound.
                if(receivedDrag.thisAnswer.indexToSet == index && !receivedDrag.answered){
                    receivedDrag.answered = true;
                    thisText.text = receivedDrag.thisAnswer.answer;
                    A9GQuestionManager.instance.CorrectAnswer();
                }else {
                    A9GAudioSystem.instance.PlayWrong();
                }
            }else{
                        A9GAudioSystem.instance.PlayWrong();
            }
        }
    }

    #endregion
}
