/*
 * Holds a single fint period value for an entity.
 */
using DeterministicSimulation;
using Entitas;
using Entitas.CodeGenerator;

namespace Game.Cooldown
{
    public class PeriodComponent : IComponent
    {
        public fint Value;
    }
}
