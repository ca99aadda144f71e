/*
 * Gathers the unit visual-effect systems into one Feature, which here runs only the spawn-effect
 * system.
 */
using System.Collections.Generic;
using Assets.Scripts.Extensions;
using Entitas;
using Model;

namespace Game.View
{
    /// <summary>
    /// Visual effects on units.
    /// </summary>
    public sealed class UnitEffectsSystems : Feature
    {
        public UnitEffectsSystems(Contexts contexts) : base("Unit Effects Systems")
        {
            Add(new ShowUnitSpawnEffectSystem(contexts));
        }
    }

    /// <summary>
    /// A unit appears with its spawn effect once its view is in place.
    /// </summary>
    public class ShowUnitSpawnEffectSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext _gameContext;

        public ShowUnitSpawnEffectSystem(Contexts contexts) : base(contexts.game)
        {
            _gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            // Firing on Unit and View together shows the effect when a unit's view is attached,
            // and again if that view is replaced.
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Unit, GameMatcher.View).Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            // An Id is needed because the effect is parented by it. A unit that is already dying
            // gets no spawn effect.
            return entity.isUnit && entity.hasView && entity.hasId && !entity.isDying;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            // The effect entity is parented to the unit's id, which ties it to that unit.
            entities.ForEach(unit => _gameContext.CreateAttackEffect(AttackType.UnitSpawn, unit).AddParent(unit.id.Id));
        }
    }
}
