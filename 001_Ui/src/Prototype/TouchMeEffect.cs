/*
 * Pulses a transform's scale with a looping DOTween yoyo tween between its current scale and that
 * scale times _scale. The recorded scale is restored when the effect is stopped or the object is
 * disabled.
 */
using DG.Tweening;
using UnityEngine;

namespace Prototype
{
    /// <summary>
    /// Invites a tap: while playing, the object pulses in scale; stopping puts its scale back.
    /// </summary>
    public class TouchMeEffect : MonoBehaviour
    {
        [SerializeField] private float _scale = 1.1f;
        [SerializeField] private float _period = 0.5f;

        private Tweener _tween;
        private Vector3 _initialScale = Vector3.one;

        public void PlayTouchMeEffect()
        {
            // Stopping first kills any running tween and restores the scale, so the new base scale
            // is never read in the middle of a pulse.
            StopTouchMeEffect();
            _initialScale = transform.localScale;
            _tween = transform.DOScale(_initialScale * _scale, _period).SetLoops(-1, LoopType.Yoyo);
        }

        public void StopTouchMeEffect()
        {
            if (_tween == null) return;
            _tween.Kill();
            _tween = null;
            transform.localScale = _initialScale;
        }

        private void OnDisable()
        {
            StopTouchMeEffect();
        }
    }
}
