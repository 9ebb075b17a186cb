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
        public void Invoke() { Fire(); }
    }
    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { calls.Add(call); }
        public void Invoke(T0 arg0) { Fire(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }

    public class PointerEventData
    {
        public Vector2 position;
        public GameObject pointerDrag;
        public GameObject pointerEnter;
    }

    public static class ExecuteEvents
    {
        // Calls the handler on the first object up from target that has one, as the EventSystem does.
        static GameObject ExecuteHierarchy<T>(GameObject target, PointerEventData data, Action<T, PointerEventData> call) where T : IEventSystemHandler
        {
            for (Transform t = target.transform; t != null; t = t.parent)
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
            PointerEventData data = new PointerEventData { position = target.transform.position };
            ExecuteHierarchy<IPointerDownHandler>(target, data, (h, d) => h.OnPointerDown(d));
            ExecuteHierarchy<IPointerUpHandler>(target, data, (h, d) => h.OnPointerUp(d));
            ExecuteHierarchy<IPointerClickHandler>(target, data, (h, d) => h.OnPointerClick(d));
        }

        // The host's drag of one object onto another (null: dropped on nothing): begin, drag, drop, end.
        public static void Drag(GameObject dragged, GameObject dropTarget)
        {
            PointerEventData data = new PointerEventData { position = dragged.transform.position, pointerEnter = dragged };
            data.pointerDrag = ExecuteHierarchy<IBeginDragHandler>(dragged, data, (h, d) => h.OnBeginDrag(d)) ?? dragged;
            data.position = dropTarget != null ? (Vector2)dropTarget.transform.position : data.position + new Vector2(500, 500);
            data.pointerEnter = dropTarget;
            ExecuteHierarchy<IDragHandler>(dragged, data, (h, d) => h.OnDrag(d));
            if (dropTarget != null) ExecuteHierarchy<IDropHandler>(dropTarget, data, (h, d) => h.OnDrop(d));
            ExecuteHierarchy<IEndDragHandler>(dragged, data, (h, d) => h.OnEndDrag(d));
        }
    }
}

namespace UnityEngine
{
    public class Canvas : Behaviour { public Camera worldCamera; }
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true, blocksRaycasts = true;
    }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = ""; // a property, as a button's persistent call sets it (set_text)
        public Font font;
        public int fontSize = 14;
        public TextAnchor alignment;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
        public bool preserveAspect;
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
        public Image image { get { return GetComponent<Image>(); } }
        // Interactable, active, and no CanvasGroup above that blocks interaction.
        protected bool IsInteractable()
        {
            for (Transform t = transform; t != null; t = t.parent)
                foreach (CanvasGroup g in t.GetComponents<CanvasGroup>()) if (!g.interactable) return false;
            return interactable && isActiveAndEnabled;
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        /// <summary>
        /// Unity's Button also ignores every button but the left one; this stub's PointerEventData
        /// has no button, so every click counts.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData) { if (IsInteractable()) onClick.Invoke(); }
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        /// <summary>
        /// Plain fields here, so changing them leaves value unclamped; Unity's minValue and
        /// maxValue setters clamp the value again.
        /// </summary>
        public float minValue = 0f, maxValue = 1f;
        public SliderEvent onValueChanged = new SliderEvent();
        [SerializeField] float m_Value;
        public float value
        {
            get { return m_Value; }
            // Unity's Slider also rounds here when wholeNumbers is set; this stub has no
            // wholeNumbers.
            set { float v = Mathf.Clamp(value, minValue, maxValue); if (v == m_Value) return; m_Value = v; onValueChanged.Invoke(v); }
        }
    }

    public class InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        [SerializeField] string m_Text = "";
        public string text
        {
            get { return m_Text; }
            set { string v = value ?? ""; if (v == m_Text) return; m_Text = v; onValueChanged.Invoke(v); }
        }
    }

    public class Dropdown : Selectable
    {
        [Serializable] public class OptionData { public string text; }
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
                if (captionText != null && options.Count > 0) captionText.text = options[v].text;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class ScrollRect : MonoBehaviour { }
    public class HorizontalLayoutGroup : MonoBehaviour { public bool childControlWidth; }
    public class Outline : MonoBehaviour { }
}

namespace TMPro
{
    using UnityEngine;
    /// <summary>
    /// text is a field here but a property in TMPro, so a persistent call naming set_text finds no
    /// method on these classes, and First throws.
    /// </summary>
    public class TMP_Text : UnityEngine.UI.Graphic { public string text = ""; }
    public class TextMeshProUGUI : TMP_Text { }
    public class TextMeshPro : TMP_Text { }
}
