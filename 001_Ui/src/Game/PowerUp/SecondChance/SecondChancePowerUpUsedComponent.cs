/*
 * Data-less flag component registered only in the input context.
 */
using Entitas;

namespace Game.PowerUp.SecondChance
{
    [Input]
    public class SecondChancePowerUpUsedComponent : IComponent
    {
    }
}
