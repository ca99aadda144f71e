using Entitas;
using Entitas.CodeGenerator.Api;

namespace Game.Sound
{
    /// <summary>
    /// Marks a sound that still plays after the match ended; the flag reads shouldIgnoreMatchFinish.
    /// </summary>
    [Game, FlagPrefix("should")]
    public sealed class IgnoreMatchFinishComponent : IComponent { }
}
