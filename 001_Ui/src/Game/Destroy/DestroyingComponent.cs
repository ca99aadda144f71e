using Entitas;

namespace Game.Destroy
{
    /// <summary>
    /// Marks an entity, in either context, to be destroyed.
    /// </summary>
    [Game, Input]
    public sealed class DestroyingComponent : IComponent { }
}
