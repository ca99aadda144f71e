/*
 * Fixed-point attack-speed factor; EffectMultipliers multiplies all live ones on a weapon's unit
 * together.
 */
using DeterministicSimulation;
using Entitas;

namespace Game.Effect
{
    [Game]
    public sealed class AttackVelocityMultiplierComponent : IComponent
    {
        public fint Value;
    }
}
