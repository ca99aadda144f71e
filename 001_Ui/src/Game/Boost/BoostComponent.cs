/*
 * Flag component marking an entity as a boost; it carries no data.
 */
using Entitas;
using Entitas.CodeGenerator;

namespace Game.Boost
{
    [Game]
    public sealed class BoostComponent : IComponent
    {
    }
}
