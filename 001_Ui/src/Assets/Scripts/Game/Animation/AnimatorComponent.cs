/*
 * Entitas game component that links an entity to its Unity Animator.
 */
using Entitas;
using UnityEngine;

namespace Assets.Scripts.Game.Animation
{
    [Game]
    public sealed class AnimatorComponent : IComponent
    {
        public Animator Animator;
    }
}
