/*
 * Data-less flag marking a game entity as the second-chance power-up.
 */
using Entitas;

namespace Game.PowerUp.SecondChance
{
    [Game]
    public class SecondChancePowerUpComponent : IComponent
    {
    }
}
