using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class CrosswordDrag : MonoBehaviour
{
    // the drag over the grid: the letter it began on and the letter under the pointer
    public Text first;
    public Text last;
}
