/*
 * Current weapon damage: base damage after this frame's multipliers, rounded up.
 */
using Entitas;

namespace Game.Attack
{
    [Game]
    public sealed class DamageComponent : IComponent
    {
        public int Value;
    }
}
