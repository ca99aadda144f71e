/*
 * Scales the transform by writing each tweened vector to its local scale.
 */
using UniRx;
using UnityEngine;

namespace Garvotor.Fenix.UnityDelivery.Widgets
{
    public class ScaleTweener: VectorTweener
    {
        public override IObservable<Unit> Play()
        {
            return Tween().Do(scale => transform.localScale = scale).Select(_ => Unit.Default);
        }
    }
}
