/*
 * Game-context component that gives one entity a single string, its weapon Code.
 */
using Entitas;

namespace Game.Weapon
{
    [Game]
    public sealed class WeaponComponent : IComponent
    {
        public string Code;
    }
}
