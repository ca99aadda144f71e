/*
 * Links a game entity to the PowerUpButtonView MonoBehaviour it represents.
 */
using Entitas;
using Game.PowerUp;

namespace Game.PowerUp
{
    [Game]
    public class PowerUpButtonViewComponent : IComponent
    {
        public PowerUpButtonView View;
    }
}
