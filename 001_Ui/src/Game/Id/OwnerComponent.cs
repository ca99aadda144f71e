using Entitas;
using Entitas.CodeGenerator.Api;

namespace Game.Id
{
    /// <summary>
    /// Indexed so the entities an owner has can be looked up by its id.
    /// </summary>
    [Game]
    public sealed class OwnerComponent : IComponent
    {
        [EntityIndex] public long Id;
    }
}
