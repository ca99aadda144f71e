/*
 * Game-context component holding the current mission's progress and its objective count.
 */
using Entitas;

namespace Game.Mission
{
    [Game]
    public sealed class MissionProgressComponent : IComponent
    {
        public int Progress;
        public int Objective;
    }
}
