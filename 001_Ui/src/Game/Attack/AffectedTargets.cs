/*
 * Game-context component holding a single integer count of affected targets.
 */
using Entitas;

namespace Game.Attack
{
    [Game]
    public sealed class AffectedTargets : IComponent
    {
        public int Count;
    }
}
