/*
 * Fades a CanvasGroup on the same GameObject by writing each tweened float to its alpha.
 */
using UniRx;
using UnityEngine;

namespace Garvotor.Fenix.UnityDelivery.Widgets
{
    public class CanvasGroupTweener : FloatTweener
    {
        private CanvasGroup canvasGroup;

        public override IObservable<Unit> Play()
        {
            return Tween().Do(a => canvasGroup.alpha = a).Select(_ => Unit.Default);
        }

        protected override void Awake()
        {
            // Assigned before base.Awake, because its autoplay applies the first value
            // immediately.
            canvasGroup = GetComponent<CanvasGroup>();
            base.Awake();
        }
    }
}
