// Stand-in for Unity UI (UnityEngine.UI), its events (UnityEngine.Events), the event system's pointer
// interfaces (UnityEngine.EventSystems) and TextMeshPro texts (TMPro). Components keep their state;
// UnityEvents really invoke their listeners; the host calls pointer handlers as the EventSystem would.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    // A call that a scene or prefab holds (target, method, arguments); Instantiate points it at the copy.
    [Serializable]
    public class PersistentCall
    {
        public Object target;
        public string method;
        public object[] args;
    }

    [Serializable]
    public class UnityEventBase
    {
        [NonSerialized] public List<Delegate> calls = new List<Delegate>();
        public List<PersistentCall> persistentCalls = new List<PersistentCall>();
        public void RemoveAllListeners() { calls.Clear(); }
        public int GetPersistentEventCount() { return persistentCalls.Count; }
        public void AddPersistentListener(Object target, string method, params object[] args)
        {
            persistentCalls.Add(new PersistentCall { target = target, method = method, args = args });
        }
        protected void Fire(params object[] args)
        {
            foreach (PersistentCall p in persistentCalls.ToArray())
            {
                if (!p.target) continue;
                System.Reflection.MethodInfo m = p.target.GetType().GetMethods().First(x => x.Name == p.method && x.GetParameters().Length == p.args.Length);
                Invoke(() => m.Invoke(p.target, p.args));
            }
            foreach (Delegate d in calls.ToArray())
                Invoke(() => d.DynamicInvoke(d.Method.GetParameters().Length == 0 ? new object[0] : args));
        }
        static void Invoke(Action call)
        {
            try { call(); }
            catch (System.Reflection.TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }
    }
    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { calls.Add(call); }
        public void RemoveListener(UnityAction call) { calls.Remove(call); }
        public void Invoke() { Fire(); }
    }
    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { calls.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { calls.Remove(call); }
        public void Invoke(T0 arg0) { Fire(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }

    public class BaseEventData { }
    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left, Right, Middle }
        public Vector2 position, delta, pressPosition;
        public GameObject pointerDrag, pointerPress, pointerEnter;
        public InputButton button;
        public int clickCount = 1;
        public bool dragging;
        public PointerEventData(EventSystem eventSystem) { }
    }

    public class UIBehaviour : MonoBehaviour { }
    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get { return Object.FindObjectOfType<EventSystem>(); } }
        public GameObject currentSelectedGameObject { get; private set; }
        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
    }

    public static class ExecuteEvents
    {
        // Calls the handler on the first object up from target that has one, as the EventSystem does.
        public static GameObject ExecuteHierarchy<T>(GameObject target, PointerEventData data, Action<T, PointerEventData> call) where T : IEventSystemHandler
        {
            for (Transform t = target != null ? target.transform : null; t != null; t = t.parent)
            {
                T[] handlers = t.GetComponents<T>().Where(h => !(h is Behaviour b) || b.isActiveAndEnabled).ToArray();
                if (handlers.Length == 0) continue;
                foreach (T h in handlers) call(h, data);
                return t.gameObject;
            }
            return null;
        }

        // The host's click: down, up, click on the object under the pointer.
        public static void Click(GameObject target)
        {
            PointerEventData data = new PointerEventData(null) { position = target.transform.position, pointerEnter = target };
            data.pointerPress = ExecuteHierarchy<IPointerDownHandler>(target, data, (h, d) => h.OnPointerDown(d)) ?? target;
            ExecuteHierarchy<IPointerUpHandler>(target, data, (h, d) => h.OnPointerUp(d));
            ExecuteHierarchy<IPointerClickHandler>(target, data, (h, d) => h.OnPointerClick(d));
        }

        // The host's drag of one object onto another (null: dropped on nothing): begin, drag, drop, end.
        public static void Drag(GameObject dragged, GameObject dropTarget)
        {
            Vector2 to = dropTarget != null ? (Vector2)dropTarget.transform.position : (Vector2)dragged.transform.position + new Vector2(500, 500);
            PointerEventData data = new PointerEventData(null) { position = dragged.transform.position, pressPosition = dragged.transform.position };
            data.pointerDrag = ExecuteHierarchy<IBeginDragHandler>(dragged, data, (h, d) => h.OnBeginDrag(d)) ?? dragged;
            data.dragging = true;
            data.delta = to - data.position;
            data.position = to;
            ExecuteHierarchy<IDragHandler>(dragged, data, (h, d) => h.OnDrag(d));
            data.pointerEnter = dropTarget;
            if (dropTarget != null) ExecuteHierarchy<IDropHandler>(dropTarget, data, (h, d) => h.OnDrop(d));
            ExecuteHierarchy<IEndDragHandler>(dragged, data, (h, d) => h.OnEndDrag(d));
        }
    }
}

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
    public class Canvas : Behaviour
    {
        public Camera worldCamera;
        public RenderMode renderMode;
        public int sortingOrder;
        public bool overrideSorting;
        public float scaleFactor = 1f;
    }
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true, blocksRaycasts = true, ignoreParentGroups;
    }
    public class CanvasRenderer : Component { }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum HorizontalWrapMode { Wrap, Overflow }
    public enum VerticalWrapMode { Truncate, Overflow }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public Material material;
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { color.a = alpha; }
        public void SetAllDirty() { }
    }
    public class MaskableGraphic : Graphic { public bool maskable = true; }

    public class Text : MaskableGraphic
    {
        public string text = "";
        public Font font;
        public int fontSize = 14;
        public FontStyle fontStyle;
        public TextAnchor alignment;
        public bool resizeTextForBestFit, supportRichText = true;
        public int resizeTextMaxSize = 40, resizeTextMinSize = 10;
        public float lineSpacing = 1f;
        public HorizontalWrapMode horizontalOverflow;
        public VerticalWrapMode verticalOverflow;
        public float preferredWidth { get { return text.Length * fontSize * 0.5f; } }
        public float preferredHeight { get { return fontSize * 1.2f * (1 + text.Count(c => c == '\n')); } }
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
        public Sprite sprite, overrideSprite;
        public Type type;
        public FillMethod fillMethod;
        public float fillAmount = 1f;
        public bool preserveAspect, fillClockwise = true;
        public void SetNativeSize() { if (sprite != null && rectTransform != null) rectTransform.sizeDelta = sprite.rect.size; }
    }
    public class RawImage : MaskableGraphic
    {
        public Texture texture;
        public Rect uvRect = new Rect(0, 0, 1, 1);
        public void SetNativeSize() { if (texture != null && rectTransform != null) rectTransform.sizeDelta = new Vector2(texture.width, texture.height); }
    }

    [Serializable]
    public struct ColorBlock
    {
        public Color normalColor, highlightedColor, pressedColor, selectedColor, disabledColor;
        public float colorMultiplier, fadeDuration;
    }
    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
        public Graphic targetGraphic;
        public ColorBlock colors;
        public Image image { get { return targetGraphic as Image; } set { targetGraphic = value; } }
        public bool IsInteractable()
        {
            for (Transform t = transform; t != null; t = t.parent)
                foreach (CanvasGroup g in t.GetComponents<CanvasGroup>()) if (!g.interactable) return false;
            return interactable && isActiveAndEnabled;
        }
        public virtual void Select() { }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public void OnPointerClick(PointerEventData eventData) { if (IsInteractable()) onClick.Invoke(); }
    }

    public class ToggleGroup : UIBehaviour
    {
        public bool allowSwitchOff;
        public IEnumerable<Toggle> ActiveToggles() { return FindObjectsOfType<Toggle>().Where(t => t.group == this && t.isOn); }
    }
    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        public ToggleGroup group;
        public Graphic graphic;
        [SerializeField] bool m_IsOn;
        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value) return;
                m_IsOn = value;
                if (value && group != null)
                    foreach (Toggle other in FindObjectsOfType<Toggle>()) if (other != this && other.group == group) other.isOn = false;
                onValueChanged.Invoke(value);
            }
        }
        public void SetIsOnWithoutNotify(bool value) { m_IsOn = value; }
        public void OnPointerClick(PointerEventData eventData) { if (IsInteractable() && !(isOn && group != null && !group.allowSwitchOff)) isOn = !isOn; }
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        public float minValue = 0f, maxValue = 1f;
        public bool wholeNumbers;
        [SerializeField] float m_Value;
        public float value
        {
            get { return m_Value; }
            set
            {
                float v = Mathf.Clamp(wholeNumbers ? Mathf.Round(value) : value, minValue, maxValue);
                if (v == m_Value) return;
                m_Value = v;
                onValueChanged.Invoke(v);
            }
        }
        public float normalizedValue { get { return Mathf.InverseLerp(minValue, maxValue, value); } set { this.value = Mathf.Lerp(minValue, maxValue, value); } }
        public void SetValueWithoutNotify(float v) { m_Value = v; }
    }
    public class Scrollbar : Selectable { public float value, size = 1f; }

    public class InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit = new SubmitEvent();
        public Text textComponent, placeholder;
        public int characterLimit;
        [SerializeField] string m_Text = "";
        public string text
        {
            get { return m_Text; }
            set { string v = value ?? ""; if (v == m_Text) return; m_Text = v; if (textComponent != null) textComponent.text = v; onValueChanged.Invoke(v); }
        }
        public bool isFocused;
        public void ActivateInputField() { isFocused = true; }
    }

    public class Dropdown : Selectable
    {
        [Serializable]
        public class OptionData
        {
            public string text;
            public Sprite image;
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
        }
        [Serializable] public class DropdownEvent : UnityEvent<int> { }
        public List<OptionData> options = new List<OptionData>();
        public DropdownEvent onValueChanged = new DropdownEvent();
        public Text captionText;
        [SerializeField] int m_Value;
        public int value
        {
            get { return m_Value; }
            set
            {
                int v = Mathf.Clamp(value, 0, Math.Max(0, options.Count - 1));
                if (v == m_Value) return;
                m_Value = v;
                RefreshShownValue();
                onValueChanged.Invoke(v);
            }
        }
        public void RefreshShownValue() { if (captionText != null && m_Value < options.Count) captionText.text = options[m_Value].text; }
        public void ClearOptions() { options.Clear(); m_Value = 0; }
        public void AddOptions(List<string> items) { options.AddRange(items.Select(s => new OptionData(s))); RefreshShownValue(); }
        public void AddOptions(List<OptionData> items) { options.AddRange(items); RefreshShownValue(); }
    }

    public class ScrollRect : UIBehaviour
    {
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }
        public RectTransform content, viewport;
        public bool horizontal = true, vertical = true;
        public float horizontalNormalizedPosition, verticalNormalizedPosition = 1f;
        public Vector2 velocity;
        public ScrollRectEvent onValueChanged = new ScrollRectEvent();
        public Vector2 normalizedPosition { get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); } set { horizontalNormalizedPosition = value.x; verticalNormalizedPosition = value.y; } }
        public void StopMovement() { velocity = Vector2.zero; }
    }

    [Serializable]
    public class RectOffset
    {
        public int left, right, top, bottom;
        public RectOffset() { }
        public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
    }
    public class LayoutGroup : UIBehaviour
    {
        public RectOffset padding = new RectOffset();
        public TextAnchor childAlignment;
    }
    public class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        public float spacing;
        public bool childControlWidth, childControlHeight, childForceExpandWidth = true, childForceExpandHeight = true;
    }
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class GridLayoutGroup : LayoutGroup
    {
        public enum Constraint { Flexible, FixedColumnCount, FixedRowCount }
        public Vector2 cellSize = new Vector2(100, 100), spacing;
        public Constraint constraint;
        public int constraintCount = 2;
    }
    public class LayoutElement : UIBehaviour { public float minWidth = -1, minHeight = -1, preferredWidth = -1, preferredHeight = -1, flexibleWidth = -1, flexibleHeight = -1; public bool ignoreLayout; }
    public class ContentSizeFitter : UIBehaviour
    {
        public enum FitMode { Unconstrained, MinSize, PreferredSize }
        public FitMode horizontalFit, verticalFit;
    }
    public class CanvasScaler : UIBehaviour { public Vector2 referenceResolution = new Vector2(800, 600); }
    public class GraphicRaycaster : UIBehaviour { }
    public class Mask : UIBehaviour { public bool showMaskGraphic = true; }
    public class RectMask2D : UIBehaviour { }
    public class Shadow : UIBehaviour
    {
        public Color effectColor = new Color(0f, 0f, 0f, 0.5f);
        public Vector2 effectDistance = new Vector2(1f, -1f);
        public bool useGraphicAlpha = true;
    }
    public class Outline : Shadow { }
    public static class LayoutRebuilder
    {
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
        public static void MarkLayoutForRebuild(RectTransform rect) { }
    }
}

namespace TMPro
{
    using UnityEngine;
    public enum TextAlignmentOptions { TopLeft = 257, Top = 258, Center = 514, Left = 513, Right = 516 }
    public class TMP_FontAsset : Object { }
    public class TMP_Text : UnityEngine.UI.MaskableGraphic
    {
        public string text = "";
        public float fontSize = 36f;
        public TMP_FontAsset font;
        public TextAlignmentOptions alignment;
        public bool enableAutoSizing, richText = true;
        public Color faceColor { get { return color; } set { color = value; } }
        public void SetText(string value) { text = value; }
    }
    public class TextMeshProUGUI : TMP_Text { }
    public class TextMeshPro : TMP_Text { }
}
