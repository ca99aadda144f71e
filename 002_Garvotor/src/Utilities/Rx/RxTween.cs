using System;
using UniRx;
using UnityEngine;

namespace Garvotor.Utilities.Rx
{
    /// <summary>
    /// Frame-driven tweens built from EveryUpdate. Each subscription runs its own clock.
    /// </summary>
    public static class RxTween
    {
        public static IObservable<float> Make(float initialValue, float finalValue, float duration,
            Func<float, float> easing)
        {
            // Pipeline: accumulate frame time, stop at the duration, normalize and ease the time,
            // then interpolate between the values.
            return Observable.EveryUpdate()
                .Compose(TimeSinceTweenStart)
                .Compose(Until(duration))
                .Compose(EaseTime(duration, easing))
                .Select(easedProgress => ComputeValue(initialValue, finalValue, easedProgress));
        }

        public static IObservable<Vector3> Make(Vector3 initialValue, Vector3 finalValue, float duration,
            Func<float, float> easing)
        {
            return Observable.EveryUpdate()
                .Compose(TimeSinceTweenStart)
                .Compose(Until(duration))
                .Compose(EaseTime(duration, easing))
                .Select(easedProgress => ComputeValue(initialValue, finalValue, easedProgress));
        }

        /// <summary>
        /// Counts the time elapsed since each IObservable is created until the last time it emitted.
        /// </summary>
        private static IObservable<float> TimeSinceTweenStart(IObservable<long> everyUpdate)
        {
            // Scan starts at 0 for each subscription, so a repeated tween restarts its clock.
            return everyUpdate.Select(_ => Time.deltaTime)
                .Scan(0f, (accumulatedTime, timeSincePreviousUpdate) => accumulatedTime + timeSincePreviousUpdate);
        }

        /// <summary>
        /// Returns a pipeline that stops propagating the sequence after the provided duration is reached and immediately emits a <see cref="duration"/> time as the final value in the stream (overshoot).
        /// </summary>
        private static Func<IObservable<float>, IObservable<float>> Until(float duration)
        {
            // Example: with duration 1 and frames at 0.4, 0.8 and 1.2, the stream emits 0.4, 0.8
            // and then 1.0. The last frame is clamped, so the tween ends exactly on its final
            // value.
            return timeSinceTweenStarted => timeSinceTweenStarted
                .TakeWhile(time => time < duration)
                .Concat(Observable.Return(duration));
        }

        /// <summary>
        /// Returns a pipeline that applies easing to the stream of time values creating a stream of elapsed time in tween normalized space.
        /// </summary>
        private static Func<IObservable<float>, IObservable<float>> EaseTime(float duration, Func<float, float> easing)
        {
            // A duration of 0 completes at once, giving a progress of 1 before easing.
            return timeSinceTweenStarted => timeSinceTweenStarted.Select(time => duration == 0f ? 1f : time / duration).Select(easing);
        }

        /// <summary>
        /// Given the easedProgress of the tween -between [0, 1]- and the required initial and final value of the target, returns the corresponding value.
        /// </summary>
        private static float ComputeValue(float initialValue, float finalValue, float progress)
        {
            // Progress is not clamped. A curve above 1 overshoots finalValue.
            return initialValue + (progress * (finalValue - initialValue));
        }

        private static Vector3 ComputeValue(Vector3 initialValue, Vector3 finalValue, float progress)
        {
            return initialValue + (progress * (finalValue - initialValue));
        }
    }
}
