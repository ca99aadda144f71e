/*
 * Animates a roulette pointer. Each Tick snaps the pointer to TickAngle and then tweens it back
 * toward zero on the Z axis, playing a tick sound each time. Start has to run before Tick, because
 * Tick uses the sound manager that Start fetches.
 */
using UnityEngine;
using UniRx;
using System;
using Garvotor.Utilities;
using Garvotor.Utilities.Rx;

namespace Ui.Widgets.Roulette
{
    public class RouletteTicker : MonoBehaviour
    {
        public float TickDuration = 0.25f;
        public float TickAngle = 14f;

        const float Direction = 1f;

        IDisposable tickAnimation;
        Sound.ISoundManager _soundManager;

        public void Start() 
        {
            _soundManager = ApplicationContext.Get().GetApplicationComponent().GetSoundFxManager();
        }

        public void Tick()
        {
            // Disposing the running tween first means rapid ticks restart the swing instead of
            // running two subscriptions that fight over the rotation.
            if (tickAnimation != null) tickAnimation.Dispose();

            // With the defaults, the tween runs from 14 degrees toward 0 over 0.25 seconds with
            // quint-out easing. StartWith pushes 14 at once so the pointer jumps before the tween
            // begins.
            tickAnimation = RxTween.Make(TickAngle * Direction, 0, TickDuration, Easings.QuintOut)
                .StartWith(TickAngle)
                .Subscribe(UpdateTickRotation);

            _soundManager.Play(Sound.SoundsId.RouletteTick);
        }

        void UpdateTickRotation(float tickRotation)
        {
            transform.rotation = Quaternion.Euler(0, 0, tickRotation);
        }
    }
}
