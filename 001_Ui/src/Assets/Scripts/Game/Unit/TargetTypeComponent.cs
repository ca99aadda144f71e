/*
 * The kind of unit an entity targets, as a UnitTargetType.
 */
using Assets.Scripts.Domain.Model;
using Entitas;

namespace Assets.Scripts.Game.Unit
{
    [Game]
    public sealed class TargetTypeComponent : IComponent
    {
        public UnitTargetType Type;
    }
}
