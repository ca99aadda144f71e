/*
 * A slot's full cooldown and the part still left; SlotCoolDownSystem counts CurrentCoolDown down
 * to zero.
 */
using DeterministicSimulation;
using Entitas;

namespace Assets.Scripts.Game.Slot
{
    [Game]
    public sealed class SlotCoolDownComponent : IComponent
    {
        public int SlotPosition;
        public fint CoolDown;
        public fint CurrentCoolDown;
    }
}
