/*
 * Game-context component that gives one entity a list of other Game entities.
 */
using System.Collections.Generic;
using Entitas;

namespace Game.Weapon
{
    [Game]
    public sealed class WeaponsComponent : IComponent
    {
        public List<GameEntity> Weapons;
    }
}
