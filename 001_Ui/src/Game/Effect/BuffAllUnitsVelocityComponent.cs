using Entitas;
using Entitas.CodeGenerator.Api;

namespace Game.Effect
{
    /// <summary>
    /// Keeps its index in the lookup but gets no accessors on GameEntity.
    /// </summary>
    [Game, DontGenerate]
    public sealed class BuffAllUnitsVelocityComponent : IComponent { }
}
