/*
 * Slot of a power-up entity; the EntityIndex allows looking up power-ups by slot.
 */
using Entitas;
using Entitas.CodeGenerator.Api;

namespace Game.PowerUp
{
    [Game]
    public class PowerUpComponent : IComponent
    {
        [EntityIndex]
        public int Slot;
    }
}
