/*
 * Moves the transform by writing each tweened vector to its local position.
 */
using UniRx;
using UnityEngine;

namespace Garvotor.Fenix.UnityDelivery.Widgets
{
    public class PositionTweener : VectorTweener
    {
        public override IObservable<Unit> Play()
        {
            return Tween().Do(position => transform.localPosition = position).Select(_ => Unit.Default);
        }
    }
}
