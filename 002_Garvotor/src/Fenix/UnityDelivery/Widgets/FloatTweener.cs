/*
 * Base component that animates one float. Tween emits from, waits startDelay, then eases toward to
 * over duration seconds, optionally reversing and repeating; subclasses apply each value in Play.
 * Playback starts on Awake if playOnAwake is set, or on the next Update after playNow is ticked.
 */
using System;
using System.Linq;
using Garvotor.Utilities.Rx;
using UniRx;
using UnityEngine;

namespace Garvotor.Fenix.UnityDelivery.Widgets
{
    public abstract class FloatTweener : MonoBehaviour
    {
        public float from;
        
        public float to = 1f;

        public AnimationCurve curve =
            new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));

        public bool pingPong;

        public bool loop;

        public float startDelay;

        public float duration = 1f;

        public bool playOnAwake = true;

        public bool playNow;

        public abstract IObservable<Unit> Play();

        public IObservable<float> Tween()
        {
            // StartWith applies from synchronously on subscription, and the timer applies it again
            // once the delay ends.
            return Observable.Timer(TimeSpan.FromSeconds(startDelay)).StartWith(0L).Select(_ => from)
                .Concat(ComposeTween());
        }

        public static Func<float, float> CurveToFunction(AnimationCurve curve)
        {
            // With a last key at time 2, t = 0.5 evaluates the curve at time 1.
            var duration = curve.keys.Last().time;
            return t => curve.Evaluate(t * duration);
        }

        private IObservable<float> ComposeTween()
        {
            var tween = RxTween.Make(from, to, duration, CurveToFunction(curve));
            var pingPongTween = RxTween.Make(from, to, duration, t => CurveToFunction(curve)(1f - t));
            if (pingPong)
                tween = tween.Concat(pingPongTween);
            // Only the eased part repeats; the start delay is not replayed.
            if (loop)
                tween = tween.RepeatSafe();
            return tween;
        }

        protected virtual void Awake()
        {
            if (playOnAwake)
                Play().Subscribe().AddTo(this);
        }

        protected virtual void Update()
        {
            if (playNow)
            {
                playNow = false;
                Play().Subscribe().AddTo(this);
            }
        }
    }
}
