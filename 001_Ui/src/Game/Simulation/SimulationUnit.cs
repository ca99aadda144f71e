/*
 * Adapts one unit level's catalogue stats, plus an energy cost supplied from outside, to the
 * ISimulationUnit interface the battle reads. Every attribute getter goes through Find with the
 * attribute type it wants and falls back to its own default when Find returns null. Nothing is
 * cached, so each getter call searches the attributes again.
 */
using System.Linq;
using Assets.Scripts.Domain.Model;
using Catalogue;
using DeterministicSimulation;
using Domain.Model;
using Garvotor.Catalogue;

namespace Game.Simulation
{
    /// <summary>
    /// A card at one level, as the battle uses it: its catalogue stats and its energy cost. The
    /// getters read the stats' attributes, the unit's own first and then its weapons' and effects';
    /// a missing attribute gives the neutral value.
    /// </summary>
    public class SimulationUnit : ISimulationUnit
    {
        private readonly UnitLevelStatDefinition _stats;
        /// <summary>
        /// Not part of the stats; GetCost returns it as given.
        /// </summary>
        private readonly int _energyCost;

        public SimulationUnit(UnitLevelStatDefinition stats, int energyCost)
        {
            _stats = stats;
            _energyCost = energyCost;
        }

        public int Level { get { return _stats.Level; } }

        public string GetCode() { return _stats.Code; }

        public int GetCost() { return _energyCost; }

        public UnitLevelStatDefinition GetUnitLevelStats() { return _stats; }

        /// <summary>
        /// A unit with no Quantity attribute spawns one unit, not zero.
        /// </summary>
        public int GetSpawnedUnits()
        {
            var quantity = Find<Quantity>();
            return quantity != null ? quantity.Value : 1;
        }

        public fint GetSpawnOffset()
        {
            var offset = Find<SpawnOffset>();
            return offset != null ? offset.Value : fint.zero;
        }

        public PlacementType GetPlacementType()
        {
            var placement = Find<Placement>();
            return placement != null ? placement.Value : PlacementType.Lane;
        }

        public fint GetAffectedRadius()
        {
            var radius = Find<Radius>();
            return radius != null ? radius.Value : fint.zero;
        }

        public fint GetDuration()
        {
            var duration = Find<Duration>();
            return duration != null ? duration.Value : fint.zero;
        }

        /// <summary>
        /// A missing multiplier gives one, leaving speed unchanged.
        /// </summary>
        public fint GetSpeedMultiplier()
        {
            var multiplier = Find<VelocityMultiplier>();
            return multiplier != null ? multiplier.Value : fint.one;
        }

        public fint GetProyectileTravelTime()
        {
            var travelTime = Find<ProjectileTravelTime>();
            return travelTime != null ? travelTime.Value : fint.zero;
        }

        public int GetDamage()
        {
            var damage = Find<Damage>();
            return damage != null ? damage.Value : 0;
        }

        public UnitTargetType GetTargetType()
        {
            var target = Find<Target>();
            return target != null ? target.Value : UnitTargetType.Ground;
        }

        private T Find<T>() where T : class
        {
            // Own attributes come before every child group's, so a unit-level attribute hides a
            // child's of the same type, and only the first match of a type is ever read.
            return _stats.GetAttributes().Concat(_stats.GetAllChildren().SelectMany(group => group.GetAttributes()))
                .OfType<T>().FirstOrDefault();
        }
    }
}
