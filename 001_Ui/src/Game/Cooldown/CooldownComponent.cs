/*
 * Holds an entity's remaining cooldown time as a fint value.
 */
using DeterministicSimulation;
using Entitas;
using Entitas.CodeGenerator;

namespace Game.Cooldown
{
    [Game]
    public class CooldownComponent : IComponent
    {
        public fint Value;
    }
}
