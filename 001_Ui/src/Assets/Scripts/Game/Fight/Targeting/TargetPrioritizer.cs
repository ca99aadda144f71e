/*
 * Orders an attacker's candidate targets: the current enemy first, then by a rank chosen from the
 * attacker's priority. The rank is a long, so health, distance and negated distance all sort
 * through the one ThenBy. For Closest and LowestHealth, targets without the needed component get
 * long.MaxValue and sort last.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Domain.Model;
using DeterministicSimulation;

namespace Assets.Scripts.Game.Fight.Targeting
{
    /// <summary>
    /// Puts the current enemy first, then orders by the attacker's TargetPriority (closest first
    /// when it has none). The sort is stable, so equal targets keep their order.
    /// </summary>
    public class TargetPrioritizer : ITargetPrioritizer
    {
        public List<GameEntity> SortTargets(GameEntity entity, List<GameEntity> targets)
        {
            var priority = entity.hasTargetPriority ? entity.targetPriority.Priority : UnitTargetPriority.Closest;
            // An attacker without a position measures distances from zero.
            var position = entity.hasPosition ? entity.position.Value : fint.zero;
            return targets.OrderBy(target => target.isCurrentEnemy ? 0 : 1)
                .ThenBy(target => Rank(priority, position, target))
                .ToList();
        }

        private static long Rank(UnitTargetPriority priority, fint position, GameEntity target)
        {
            switch (priority)
            {
                case UnitTargetPriority.LowestHealth:
                    // Lower health sorts first; a target without health goes last.
                    return target.hasHealth ? target.health.Value : long.MaxValue;
                case UnitTargetPriority.Farthest:
                    // Negating puts the farthest first: distances 3 and 7 rank -3 and -7, so 7
                    // leads.
                    return -Distance(position, target);
                default:
                    return Distance(position, target);
            }
        }

        private static long Distance(fint position, GameEntity target)
        {
            // Uses the raw field of the difference, so the distance fits the long rank with no
            // conversion; only the order matters.
            return target.hasPosition ? System.Math.Abs((target.position.Value - position).raw) : long.MaxValue;
        }
    }
}
