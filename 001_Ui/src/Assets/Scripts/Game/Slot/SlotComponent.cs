/*
 * A card slot's position and the unit it plays; CreateSlot adds it.
 */
using Domain.Model;
using Entitas;

namespace Assets.Scripts.Game.Slot
{
    [Game]
    public sealed class SlotComponent : IComponent
    {
        public int Position;
        public ISimulationUnit SimulationUnit;
    }
}
