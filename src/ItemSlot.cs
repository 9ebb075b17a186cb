/*
 * Drop target for dragged UI elements: whatever is dropped here moves to this slot's anchored
 * position.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ItemSlot : MonoBehaviour, IDropHandler
{

    [SerializeField] private RectTransform _transform;

    public void OnDrop(PointerEventData eventData)
    {
        eventData.pointerDrag.GetComponent<RectTransform>().anchoredPosition = _transform.anchoredPosition;
        Debug.Log("Conected");
    }
}
