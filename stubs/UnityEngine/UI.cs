// Stand-in for the Unity engine: UnityEngine.UI controls as plain state and events (no layout, no drawing).
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    [Serializable]
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
        public Vector2 uv0;
        public static UIVertex simpleVert = new UIVertex { color = new Color32(255, 255, 255, 255) };
    }
}

namespace UnityEngine.UI
{
    public class VertexHelper : IDisposable
    {
        readonly List<UIVertex> vertices = new List<UIVertex>();
        public void Clear() { vertices.Clear(); }
        public void AddUIVertexQuad(UIVertex[] verts) { vertices.AddRange(verts); }
        public void Dispose() { vertices.Clear(); }
    }

    [RequireComponent(typeof(RectTransform)), RequireComponent(typeof(CanvasRenderer))]
    public abstract class Graphic : UIBehaviour
    {
        static Material defaultMaterial;
        public static Material defaultGraphicMaterial { get { return defaultMaterial ?? (defaultMaterial = new Material(Shader.Find("UI/Default"))); } }
        Color colorValue = Color.white;
        Material materialValue;
        [NonSerialized] bool dirty;
        public virtual Color color { get { return colorValue; } set { colorValue = value; SetAllDirty(); } }
        public virtual Material material { get { return materialValue ?? defaultGraphicMaterial; } set { materialValue = value; SetAllDirty(); } }
        public virtual Texture mainTexture { get { return null; } }
        public bool raycastTarget { get; set; } = true;
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }
        // Nothing draws here: the mesh is only marked for a rebuild that never comes.
        public virtual void SetAllDirty() { dirty = true; }
        /// <summary>
        /// The mesh is left empty, whereas Unity's Graphic fills it with one quad over the rect in
        /// the graphic's colour.
        /// </summary>
        protected virtual void OnPopulateMesh(VertexHelper vh) { vh.Clear(); }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        float fill = 1f;
        public Sprite sprite { get; set; }
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }

    public class Text : MaskableGraphic
    {
        string textValue = "";
        public virtual string text { get { return textValue; } set { textValue = value ?? ""; SetAllDirty(); } }
        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
    }

    public class Selectable : UIBehaviour
    {
        [SerializeField] Graphic m_TargetGraphic;
        public bool interactable { get; set; } = true;
        public Graphic targetGraphic { get { return m_TargetGraphic ?? (m_TargetGraphic = GetComponent<Graphic>()); } set { m_TargetGraphic = value; } }
        public Image image { get { return targetGraphic as Image; } set { m_TargetGraphic = value; } }
        // Off when this or a CanvasGroup above it (up to one that ignores its parents) is not interactable.
        public virtual bool IsInteractable()
        {
            if (!interactable) return false;
            for (var t = transform; t != null; t = t.parent)
            {
                var g = t.GetComponent<CanvasGroup>();
                if (g != null && g.enabled)
                {
                    if (!g.interactable) return false;
                    if (g.ignoreParentGroups) break;
                }
            }
            return true;
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }
        /// <summary>
        /// Any pointer button clicks here, while Unity's Button ignores every button but the left
        /// one.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData) { if (IsActive() && IsInteractable()) m_OnClick.Invoke(); }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        bool isOnValue;
        public bool isOn
        {
            get { return isOnValue; }
            set { if (isOnValue == value) return; isOnValue = value; onValueChanged.Invoke(value); }
        }
        /// <summary>
        /// Any pointer button flips the toggle here, while Unity's Toggle answers only the left
        /// button.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData) { if (IsActive() && IsInteractable()) isOn = !isOn; }
    }

    public class Slider : Selectable, IPointerDownHandler, IDragHandler
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        SliderEvent m_OnValueChanged = new SliderEvent();
        float min, max = 1f, val;
        bool whole;
        public SliderEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public float minValue { get { return min; } set { min = value; Set(val); } }
        public float maxValue { get { return max; } set { max = value; Set(val); } }
        public bool wholeNumbers { get { return whole; } set { whole = value; Set(val); } }
        public virtual float value { get { return whole ? Mathf.Round(val) : val; } set { Set(value); } }
        public float normalizedValue
        {
            get { return Mathf.Approximately(min, max) ? 0f : Mathf.InverseLerp(min, max, value); }
            set { this.value = Mathf.Lerp(min, max, value); }
        }
        void Set(float input)
        {
            float v = Mathf.Clamp(input, Math.Min(min, max), Math.Max(min, max));
            if (whole) v = Mathf.Round(v);
            if (val == v) return;
            val = v;
            m_OnValueChanged.Invoke(v);
        }
        // A press or a drag puts the value where the pointer is along the slider's rect (left to right), as Unity's does.
        public virtual void OnPointerDown(PointerEventData eventData) { UpdateDrag(eventData); }
        public virtual void OnDrag(PointerEventData eventData) { UpdateDrag(eventData); }
        /// <summary>
        /// Only left-to-right is handled, and the screen position goes straight into
        /// InverseTransformPoint with no camera, whereas Unity's slider honours its direction
        /// setting and converts through the event camera.
        /// </summary>
        void UpdateDrag(PointerEventData eventData)
        {
            var rt = transform as RectTransform;
            if (!IsActive() || !IsInteractable() || rt == null || rt.rect.width <= 0) return;
            normalizedValue = Mathf.Clamp01((rt.InverseTransformPoint(eventData.position).x - rt.rect.x) / rt.rect.width);
        }
    }

    public class InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        string textValue = "";
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit = new SubmitEvent();
        // The label that shows what was typed, as Unity's input field keeps it in step.
        Text m_TextComponent;
        public Text textComponent { get { return m_TextComponent; } set { m_TextComponent = value; } }
        public string text
        {
            get { return textValue; }
            set
            {
                var v = value ?? ""; if (v == textValue) return; textValue = v;
                if (m_TextComponent != null) m_TextComponent.text = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }
        [SerializeField] RectTransform m_Content;
        ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
        Vector2 position = new Vector2(0, 1);
        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public Vector2 velocity { get; set; }
        public Vector2 normalizedPosition
        {
            get { return position; }
            set { if (position == value) return; position = value; m_OnValueChanged.Invoke(value); }
        }
        public float verticalNormalizedPosition { get { return position.y; } set { normalizedPosition = new Vector2(position.x, value); } }
        public virtual void OnBeginDrag(PointerEventData eventData) { velocity = Vector2.zero; }
        // A drag moves the content by the finger's delta, measured against the content's size.
        public virtual void OnDrag(PointerEventData eventData)
        {
            var size = content == null ? Vector2.zero : content.rect.size;
            normalizedPosition = new Vector2(size.x > 0 ? Mathf.Clamp01(position.x - eventData.delta.x / size.x) : position.x,
                size.y > 0 ? Mathf.Clamp01(position.y - eventData.delta.y / size.y) : position.y);
        }
        public virtual void OnEndDrag(PointerEventData eventData) { }
    }

    public class GraphicRaycaster : BaseRaycaster { }
    /// <summary>
    /// These layout, fitting and scaling components carry no behaviour beyond holding spacing and
    /// cell size, so children are never arranged or resized, unlike in Unity.
    /// </summary>
    public class CanvasScaler : UIBehaviour { }
    public class ContentSizeFitter : UIBehaviour { }
    public abstract class LayoutGroup : UIBehaviour { }
    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup { public float spacing { get; set; } }
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class GridLayoutGroup : LayoutGroup { public Vector2 cellSize { get; set; } = new Vector2(100, 100); }
}
