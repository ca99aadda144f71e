/*
 * Flag component marking a game entity as a bomb power-up.
 */
using Entitas;

namespace Game.PowerUp
{
    [Game]
    public class BombPowerUpComponent : IComponent
    {}
}
