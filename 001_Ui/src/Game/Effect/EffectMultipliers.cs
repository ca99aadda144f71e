using System;
using DeterministicSimulation;

namespace Game.Effect
{
    /// <summary>
    /// The product of one kind of multiplier in effect on an entity: its own, and those of the
    /// live effects its owner holds (or it holds, when it has no owner). Spent effects (no charges
    /// left, or being destroyed) count no more.
    /// </summary>
    public static class EffectMultipliers
    {
        public static fint Of(GameContext gameContext, GameEntity entity, Func<GameEntity, bool> has, Func<GameEntity, fint> value)
        {
            var product = has(entity) ? value(entity) : fint.one;
            var holderId = entity.hasOwner ? entity.owner.Id : entity.hasId ? entity.id.Id : 0L;
            foreach (var effect in gameContext.GetEntitiesWithOwner(holderId))
            {
                if (effect == entity || !has(effect) || effect.isDestroying || effect.hasCharges && effect.charges.Value <= 0) continue;
                product = product * value(effect);
            }
            return product;
        }
    }
}
