/*
 * Ids of a weapon's chosen targets, kept from the choice until the cool-down ends.
 */
using System.Collections.Generic;
using Entitas;

namespace Game.Fight
{
    [Game]
    public sealed class TargetsComponent : IComponent
    {
        public List<long> TargetIds;
    }
}
