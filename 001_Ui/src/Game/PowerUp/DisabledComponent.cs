/*
 * Flag component marking a game entity, such as an answer or a power-up, as disabled.
 */
using Entitas;

namespace Game.PowerUp
{
    [Game]
    public class DisabledComponent : IComponent
    {
    }
}
