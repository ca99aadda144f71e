/*
 * The weapon entity a unit has chosen; it is removed when the unit dies.
 */
using Entitas;

namespace Game.Weapon
{
    [Game]
    public sealed class ChosenWeaponComponent : IComponent
    {
        public GameEntity Entity;
    }
}
