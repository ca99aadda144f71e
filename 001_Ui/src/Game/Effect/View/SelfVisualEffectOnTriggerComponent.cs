/*
 * Holds the AttackType that ShowSelfVisualEffectOnTriggerSystem shows on the owner when the entity
 * is triggered.
 */
using Entitas;
using Model;

namespace Game.Effect.View
{
    [Game]
    public sealed class SelfVisualEffectOnTriggerComponent : IComponent
    {
        public AttackType Effect;
    }
}
