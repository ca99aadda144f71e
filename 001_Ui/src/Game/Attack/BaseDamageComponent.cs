/*
 * Weapon damage that ResetDamageSystem copies into Damage at the start of every frame.
 */
using Entitas;

namespace Game.Attack
{
    [Game]
    public sealed class BaseDamageComponent : IComponent
    {
        public int Value;
    }
}
