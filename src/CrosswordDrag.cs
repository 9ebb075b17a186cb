using UnityEngine;
using UnityEngine.EventSystems;
public class CrosswordDrag : MonoBehaviour
{
}
