/*
 * The unit's current Unit.Action; CreateUnit starts every unit at Idle.
 */
using Entitas;

namespace Assets.Scripts.Game.Unit
{
    [Game]
    public sealed class ActionComponent : IComponent
    {
        public Action Action;
    }
}
