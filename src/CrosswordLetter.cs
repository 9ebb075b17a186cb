using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class CrosswordLetter : MonoBehaviour, IDragHandler
{
    public void OnDrag(PointerEventData data)
    {
        // the drag began on this letter; the letter under the pointer ends the selection
        CrosswordDrag drag = GetComponentInParent<CrosswordDrag>();
        drag.first = GetComponent<Text>();
        drag.last = data.pointerEnter != null && data.pointerEnter.GetComponent<CrosswordLetter>() != null ? data.pointerEnter.GetComponent<Text>() : null;
    }
}
