using UnityEngine;
using UnityEngine.EventSystems;
public class CrosswordLetter : MonoBehaviour, IDragHandler
{
    public void OnDrag(PointerEventData data)
    {
    }
}
