/*
 * Input-context flag component for a bomb power-up use.
 */
using Entitas;

namespace Game.PowerUp
{
    [Input]
    public class BombPowerUpUsedComponent : IComponent
    {
    }
}
