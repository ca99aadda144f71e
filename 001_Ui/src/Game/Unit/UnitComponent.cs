/*
 * Flag marking an entity as a unit; it carries no data.
 */
using Entitas;

namespace Game.Unit
{
    [Game]
    public sealed class UnitComponent : IComponent { }
}
