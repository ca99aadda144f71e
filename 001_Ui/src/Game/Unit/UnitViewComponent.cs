/*
 * Holds the IUnitView script found on the entity's view GameObject.
 */
using Entitas;

namespace Game.Unit
{
    [Game]
    public sealed class UnitViewComponent : IComponent
    {
        public IUnitView View;
    }
}
