/*
 * Remaining uses; each firing spends one, and non-power-ups are destroyed at zero.
 */
using Entitas;

namespace Game.Effect.Charges
{
    [Game]
    public sealed class ChargesComponent : IComponent
    {
        public int Value;
    }
}
