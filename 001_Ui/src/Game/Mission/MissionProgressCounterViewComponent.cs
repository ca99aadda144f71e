/*
 * Game-context component linking an entity to a mission progress counter view.
 */
using Entitas;

namespace Game.Mission
{
    [Game]
    public sealed class MissionProgressCounterViewComponent : IComponent
    {
        public IMissionProgressCounterView View;
    }
}
