using Entitas;

namespace Game.Unit
{
    /// <summary>
    /// On a unit: it may attack. On the current question: its answers are shown.
    /// </summary>
    [Game]
    public sealed class ReadyComponent : IComponent { }
}
