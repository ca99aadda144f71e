/*
 * Component listing the targets a ranged entity found in range this frame.
 */
using Entitas;
using System.Collections.Generic;

namespace Game.Range
{
    [Game]
    public sealed class EntitiesInRangeComponent : IComponent
    { 
        public List<GameEntity> Entities;
    }
}
