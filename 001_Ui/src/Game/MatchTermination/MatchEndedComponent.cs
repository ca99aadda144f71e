/*
 * Single game-context marker that the match ended, holding its result and seconds left.
 */
using Assets.Scripts.Domain.Model;
using Entitas;
using Entitas.CodeGenerator.Api;

namespace Game.MatchTermination
{
    [Game, Unique]
    public sealed class MatchEndedComponent : IComponent
    {
        public MatchResult MatchResult;
        public int RemainingMatchTime;
    }
}
