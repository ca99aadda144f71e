/*
 * Flag component in the game context that requests a mission progress refresh.
 */
using Entitas;

namespace Game.Mission
{
    [Game]
    public sealed class RefreshMissionProgressComponent : IComponent
    {
    }
}
