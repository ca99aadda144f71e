/*
 * Set by Strike for one frame: the surviving targets and the striking weapon.
 */
using System.Collections.Generic;
using Entitas;

namespace Game.Fight
{
    [Game]
    public sealed class AttackReadyComponent : IComponent
    {
        public List<GameEntity> Targets;
        public GameEntity Weapon;
    }
}
