/*
 * Game-context component storing the Id of the entity whose view this entity's view goes under.
 */
using Entitas;

namespace Game.Parenting
{
    [Game]
    public sealed class ParentComponent : IComponent
    {
        public long Id;
    }
}
