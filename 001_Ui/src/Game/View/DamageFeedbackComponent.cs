/*
 * Flash state: its colour, the seconds elapsed so far, and its total length.
 */
using Entitas;
using UnityEngine;

namespace Game.View
{
    [Game]
    public sealed class DamageFeedbackComponent : IComponent
    {
        public Color FeedbackColor;
        public float ElapsedTime;
        public float TotalTime;
    }
}
