// Stand-in for the Unity engine: UnityEngine.EventSystems, and UiInput, our own entry that taps UI objects.
using System;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
        public Vector2 delta { get; set; }
        public int clickCount { get; set; }
        public GameObject pointerPress { get; set; }
    }

    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void OnDisable() { }
        protected virtual void OnRectTransformDimensionsChange() { }
        public virtual bool IsActive() { return isActiveAndEnabled; }
    }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }
        public GameObject currentSelectedGameObject { get; private set; }
        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
        protected override void OnEnable() { if (current == null) current = this; }
        protected override void OnDisable() { if (current == this) current = null; }
    }

    public abstract class BaseRaycaster : UIBehaviour { }

    // Our own (not Unity's): taps and types into UI objects as a player's finger would.
    public static class UiInput
    {
        // Pointer down, up and click go to the nearest handlers up the tree, as for a tap on the object.
        // False when the object is inactive, under a CanvasGroup that lets no taps through, not interactable,
        // or when nothing takes the click.
        public static bool Click(GameObject go)
        {
            if (go == null || !go.activeInHierarchy || !ReceivesRaycasts(go)) return false;
            var data = new PointerEventData(EventSystem.current) { clickCount = 1, position = go.transform.position };
            data.pressPosition = data.position;
            var down = Execute<IPointerDownHandler>(go, h => h.OnPointerDown(data));
            var clickGo = Execute<IPointerClickHandler>(go, null);
            data.pointerPress = down ?? clickGo;
            if (data.pointerPress != null) Execute<IPointerUpHandler>(data.pointerPress, h => h.OnPointerUp(data));
            // A press taken where no click follows (a slider's) is the tap's effect.
            if (down != null && clickGo != down) return Reacts(down);
            if (clickGo == null || clickGo != data.pointerPress || !clickGo.activeInHierarchy) return false;
            bool reacts = Reacts(clickGo);
            Execute<IPointerClickHandler>(clickGo, h => h.OnPointerClick(data));
            if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(clickGo);
            return reacts;
        }

        // Types into an InputField: its text changes (onValueChanged), then editing ends (onEndEdit).
        public static bool Type(GameObject go, string text)
        {
            var field = go == null ? null : go.GetComponent<InputField>();
            if (field == null || !go.activeInHierarchy || !field.IsInteractable() || !ReceivesRaycasts(go)) return false;
            field.text = text;
            field.onEndEdit.Invoke(field.text);
            return true;
        }

        // A swipe by `delta` in one move: begin-drag, drag and end-drag handlers. False when none takes it, or the
        // control that takes the drag (a slider) is not interactable.
        public static bool Drag(GameObject go, Vector2 delta)
        {
            if (go == null || !go.activeInHierarchy || !ReceivesRaycasts(go)) return false;
            var data = new PointerEventData(EventSystem.current) { position = go.transform.position, delta = delta };
            data.pressPosition = data.position;
            var target = Execute<IBeginDragHandler>(go, h => h.OnBeginDrag(data)) ?? go;
            data.position += delta;
            var dragged = Execute<IDragHandler>(target, h => h.OnDrag(data));
            var ended = Execute<IEndDragHandler>(target, h => h.OnEndDrag(data));
            return dragged != null ? Reacts(dragged) : ended != null;
        }

        static bool Reacts(GameObject go)
        {
            var selectable = go.GetComponent<Selectable>();
            return selectable == null || selectable.IsActive() && selectable.IsInteractable();
        }

        static bool ReceivesRaycasts(GameObject go)
        {
            for (var t = go.transform; t != null; t = t.parent)
            {
                var g = t.GetComponent<CanvasGroup>();
                if (g != null && g.enabled)
                {
                    if (!g.blocksRaycasts) return false;
                    if (g.ignoreParentGroups) break;
                }
            }
            return true;
        }

        // Like Unity's ExecuteEvents.ExecuteHierarchy: the nearest object up the tree with an enabled handler
        // gets the event (`call` null only finds it).
        static GameObject Execute<T>(GameObject go, Action<T> call) where T : class, IEventSystemHandler
        {
            for (var t = go.transform; t != null; t = t.parent)
            {
                var handlers = t.gameObject.GetComponents<T>().Where(h => !(h is Behaviour) || ((Behaviour)(object)h).isActiveAndEnabled).ToList();
                if (handlers.Count == 0) continue;
                if (call != null)
                    foreach (var h in handlers)
                        try { call(h); } catch (Exception e) { Debug.LogException(e); }
                return t.gameObject;
            }
            return null;
        }
    }
}
