/*
 * Orders candidate targets for an entity; both arguments are annotated NotNull.
 */
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Assets.Scripts.Game.Fight.Targeting
{
    public interface ITargetPrioritizer
    {
        List<GameEntity> SortTargets([NotNull] GameEntity entity, [NotNull] List<GameEntity> targets);
    }
}
