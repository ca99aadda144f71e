/*
 * Component holding a string value for a power-up icon.
 */
using Entitas;

namespace Game.PowerUp
{
    public class PowerUpIconComponent : IComponent
    {
        public string Value;
    }
}
