/*
 * Drag behaviour for one answer picture. It follows the pointer while growing, and on release it
 * counts only above a fixed local height and only if it holds the right sprite.
 */
using UnityEngine;

public class ProfGame_DragNDrop : MonoBehaviour {

	public bool rightOne;

	public void Clicked() {
		Debug.Log("Clicked");
	}

	public void FollowMouse() {
		transform.position = Input.mousePosition;
		if(transform.localScale.x < 1.25f) {
			// Grows by 1 unit per second of frame time until clamped at 1.25.
			transform.localScale += new Vector3(1f,1f,1f) * Time.deltaTime;
		}
		else {
			transform.localScale = new Vector3(1.25f,1.25f,1.25f);
		}

		Debug.Log(transform.localPosition.y);
	}

	public void GoBackToPosition() {
		if(transform.localPosition.y > 225f) {
			if(rightOne) {
				Debug.Log("Right");
				ProfGame_GameController.instance.AnsweredRight();
			}
			else {
				transform.localPosition = Vector3.zero;
				transform.localScale = new Vector3(1f,1f,1f);
			}
		}
		else {
			transform.localPosition = Vector3.zero;
			transform.localScale = new Vector3(1f,1f,1f);
		}
	}
}
