/*
 * Input-context component naming the power-up slot that was used.
 */
using Entitas;

namespace Game.PowerUp
{
    [Input]
    public class PowerUpUsedComponent : IComponent
    {
        public int Slot;
    }
}
