/*
 * Unique game-context flag marking the game as paused.
 */
using Entitas;
using Entitas.CodeGenerator.Api;

namespace Game.Pause
{
    [Game, Unique]
    public sealed class PausedComponent : IComponent
    {
    }
}
