/*
 * Game-context component holding one IArenaView reference for an entity.
 */
using Entitas;

namespace Game.Arena
{
    [Game]
    public sealed class ArenaViewComponent : IComponent
    {
        public IArenaView View;
    }
}
