/*
 * Base component that animates a Vector3 the same way FloatTweener animates a float. From is
 * applied at once and again after startDelay. Then all three components are interpolated with one
 * shared eased progress. The default values, from one to 1.5 on each axis, describe a 50 percent
 * grow.
 */
using System;
using System.Linq;
using Garvotor.Utilities.Rx;
using UniRx;
using UnityEngine;

namespace Garvotor.Fenix.UnityDelivery.Widgets
{
    public abstract class VectorTweener : MonoBehaviour
    {
        public Vector3 from = new Vector3(1f, 1f, 1f);
        public Vector3 to = new Vector3(1.5f, 1.5f, 1.5f);

        public AnimationCurve curve =
            new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));

        public bool pingPong;

        public bool loop;

        public float startDelay;

        public float duration = 1f;

        public bool playOnAwake = true;

        public bool playNow;

        public abstract IObservable<Unit> Play();

        public IObservable<Vector3> Tween()
        {
            return Observable.Timer(TimeSpan.FromSeconds(startDelay)).StartWith(0L).Select(_ => from)
                .Concat(ComposeTween());
        }

        public static Func<float, float> CurveToFunction(AnimationCurve curve)
        {
            var duration = curve.keys.Last().time;
            return t => curve.Evaluate(t * duration);
        }

        private IObservable<Vector3> ComposeTween()
        {
            var tween = RxTween.Make(from, to, duration, CurveToFunction(curve));
            // Plays the curve backwards, so with the default curve the reverse run ends at from.
            var pingPongTween = RxTween.Make(from, to, duration, t => CurveToFunction(curve)(1f - t));
            if (pingPong)
                tween = tween.Concat(pingPongTween);
            if (loop)
                tween = tween.Repeat();
            return tween;
        }

        /// <summary>
        /// Starts playback when playOnAwake is set. AddTo disposes the subscription when the
        /// component's GameObject is destroyed.
        /// </summary>
        private void Awake()
        {
            if (playOnAwake)
                Play().Subscribe().AddTo(this);
        }

        private void Update()
        {
            if (playNow)
            {
                playNow = false;
                Play().Subscribe().AddTo(this);
            }
        }
    }
}
