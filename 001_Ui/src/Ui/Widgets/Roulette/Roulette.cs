/*
 * Spins a roulette GameObject until it rests on a chosen slot and reports the slots it passes
 * along the way. Configure must supply the slot list first. SpinUntil then works out a landing
 * angle many turns past the current rotation and tweens the z rotation toward it. Each tweened
 * angle rotates the object and is mapped back to the slot under it, and changes of slot are
 * throttled and ticked on the ticker.
 */
using UniRx;
using System;
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using Garvotor.Utilities;
using Garvotor.Utilities.Rx;

namespace Ui.Widgets.Roulette
{
    public class Roulette<T>
    {
        private IList<T> slots;

        private readonly GameObject roulette;
        private readonly RouletteTicker ticker;

        private const float AnglesInACircumference = 360f;
        private const float SpinningDuration = 2f;
        private const float NumberOfRevolutions = 12f;

        public Roulette(GameObject roulette, RouletteTicker ticker)
        {
            this.roulette = roulette;
            this.ticker = ticker;
        }

        /// <summary>
        /// The list is stored as given, and its order sets each slot's angular position.
        /// </summary>
        public void Configure(IList<T> slots)
        {
            this.slots = slots;
        }

        /// <summary>
        /// A slot missing from the list throws ArgumentException here, when the call is made,
        /// before any tween is built.
        /// </summary>
        public IObservable<T> SpinUntil(T slot)
        {
            if (slots == null) {
                throw new Exception("Roulette is not configured");
            }

            var a = roulette.transform.localRotation.eulerAngles.z;
            var z = LandingAngle(slot);

            return RxTween.Make(a, z, SpinningDuration, Easings.CubicOut)
                .Compose(UpdateRouletteAngle);
        }

        /// <summary>
        /// Adds twelve full turns to the slot's centre plus a random offset of up to ±17.5°. With 4
        /// slots and index 2 that gives 4320 + 225 ± 17.5. The offset stays inside the slot only
        /// while each slot is wider than 35°.
        /// </summary>
        private float LandingAngle(T slot)
        {
            float decelerationAngle = NumberOfRevolutions * AnglesInACircumference;

            float magicSlotPadding1 = 17.5f;
            float magicSlotPadding2 = UnityEngine.Random.Range(-magicSlotPadding1, magicSlotPadding1);

            return (decelerationAngle + MiddleOfSlot(slot) + magicSlotPadding2);
        }

        private IObservable<T> UpdateRouletteAngle(IObservable<float> angles)
        {
            return angles
                .Do(angle => roulette.transform.localRotation = Quaternion.Euler(0, 0, angle))
                .Select(AngleToCategory)
                .DistinctUntilChanged()
                .ThrottleFirst(TimeSpan.FromMilliseconds(100))
                .Do(slot => ticker.Tick());
        }

        private float MiddleOfSlot(T slot)
        {
            var anglePerSlot = AnglesInACircumference / SlotCount();
            var halfSlot = anglePerSlot / 2f;

            return halfSlot + (anglePerSlot * SlotIndex(slot));
        }

        private int SlotIndex(T slot)
        {
            var index = slots.IndexOf(slot);
            if (index == -1)
            {
                throw new ArgumentException("Invalid slot. Cannot compute slot index");
            }

            return index;
        }

        /// <summary>
        /// Angles above 360 wrap through the modulo in IndexToSlot. With 4 slots, 4455° floors to
        /// index 49, which gives slot 1.
        /// </summary>
        private T AngleToCategory(float angle)
        {
            var anglePerSlot = AnglesInACircumference / SlotCount();
            var categoryIndex = Mathf.FloorToInt(angle / anglePerSlot);
            return IndexToSlot(categoryIndex);
        }

        private T IndexToSlot(int categoryIndex)
        {
            return slots[categoryIndex % SlotCount()];
        }

        private int SlotCount()
        {
            return slots.Count;
        }
    }
}
