using UnityEngine;
using UnityEngine.EventSystems;

namespace Ui.Screens.StatsScreen
{
    /// <summary>
    /// Turns the unit preview around its vertical axis while the player drags across it; Reset puts
    /// it back to where it started.
    /// </summary>
    public class DragRotator : MonoBehaviour, IDragHandler
    {
        public Transform Target;
        public float DegreesPerPixel = 0.5f;

        private Quaternion _startRotation;

        private void Awake()
        {
            _startRotation = GetTarget().localRotation;
        }

        public void OnDrag(PointerEventData eventData)
        {
            var target = GetTarget();
            target.localRotation = target.localRotation * Quaternion.Euler(0f, -eventData.delta.x * DegreesPerPixel, 0f);
        }

        public void Reset()
        {
            GetTarget().localRotation = _startRotation;
        }

        private Transform GetTarget()
        {
            return Target != null ? Target : transform;
        }
    }
}
