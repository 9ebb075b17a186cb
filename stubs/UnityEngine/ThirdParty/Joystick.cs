// Stand-in for the Joystick pack's base classes (Joystick, VariableJoystick), a third-party asset that is
// not here: the members that DynamicJoystick, FloatingJoystick, Maze_Player and JoystickPlayerExample use.
using UnityEngine;
using UnityEngine.EventSystems;

public class Joystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    [SerializeField] protected RectTransform background = null;
    [SerializeField] private RectTransform handle = null;
    [SerializeField] private float deadZone = 0;
    private Vector2 input = Vector2.zero;

    public float Horizontal { get { return input.x; } }
    public float Vertical { get { return input.y; } }
    public Vector2 Direction { get { return input; } }

    protected virtual void Start() { }

    public virtual void OnPointerDown(PointerEventData eventData) { OnDrag(eventData); }

    // The pointer's offset from the base, in units of the base's radius, through HandleInput.
    public void OnDrag(PointerEventData eventData)
    {
        Vector2 radius = background.sizeDelta / 2;
        Vector2 offset = eventData.position - (Vector2)background.position;
        input = new Vector2(offset.x / radius.x, offset.y / radius.y);
        HandleInput(input.magnitude, input.normalized, radius, null);
        if (handle != null) handle.anchoredPosition = input * radius;
    }

    protected virtual void HandleInput(float magnitude, Vector2 normalised, Vector2 radius, Camera cam)
    {
        if (magnitude < deadZone) input = Vector2.zero;
        else if (magnitude > 1) input = normalised;
    }

    public virtual void OnPointerUp(PointerEventData eventData)
    {
        input = Vector2.zero;
        if (handle != null) handle.anchoredPosition = Vector2.zero;
    }

    protected Vector2 ScreenPointToAnchoredPosition(Vector2 screenPosition)
    {
        return screenPosition - (Vector2)((RectTransform)transform).position;
    }
}

public class VariableJoystick : Joystick { }
