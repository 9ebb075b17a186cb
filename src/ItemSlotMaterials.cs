/*
 * Snaps any UI element dropped onto this slot to the anchored position of _transform, so the
 * dragged object needs a RectTransform.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ItemSlotMaterials : MonoBehaviour, IDropHandler {
   
    [SerializeField]
    private RectTransform _transform;

    public void OnDrop(PointerEventData eventData)
    {
        eventData.pointerDrag.GetComponent<RectTransform>().anchoredPosition = _transform.anchoredPosition;
        Debug.Log("Conected");
    }
}
