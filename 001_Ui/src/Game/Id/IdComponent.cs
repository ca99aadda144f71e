using Entitas;
using Entitas.CodeGenerator.Api;

namespace Game.Id
{
    /// <summary>
    /// Primary index, so each id belongs to one entity.
    /// </summary>
    [Game]
    public sealed class IdComponent : IComponent
    {
        [PrimaryEntityIndex] public long Id;
    }
}
