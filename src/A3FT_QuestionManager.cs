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
		toMove = thisText.transform;
	}

	public void SetupThis (int rIndex, A3FT_Answer receivedA) {
		thisAnswer = receivedA;
		thisText.text = thisAnswer.answer;
		index = rIndex;
	}

	#region IDraggable implementation

	public void OnBeginDrag (UnityEngine.EventSystems.PointerEventData data)
	{
		thisText.raycastTarget = false;
		toMove.parent = transform.parent.parent;
	}


	public void OnDrag (UnityEngine.EventSystems.PointerEventData data)
	{
		Vector2 velocity = Vector2.zero;
        toMove.position = Vector2.SmoothDamp(toMove.position,data.position,ref velocity,0.01f);
	}

	public void OnEndDrag (UnityEngine.EventSystems.PointerEventData data)
	{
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
