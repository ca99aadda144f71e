/*
 * A spawn effect that gains Triggered while having an owner looks that owner up by id, fetches the
 * simulation unit for the effect's code and level once, and asks the factory for Quantity units,
 * passing the owner's isEnemy flag. A missing owner skips the effect, and a quantity of zero or
 * less creates nothing.
 */
using System.Collections.Generic;
using Assets.Scripts.Game.Factory;
using Domain.UseCase;
using Entitas;

namespace Game.Effect
{
    /// <summary>
    /// A fired spawn effect brings its units onto its unit's side, at its unit's position plus the
    /// effect's offset.
    /// </summary>
    public class SpawnUnitEffectSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext _gameContext;
        private readonly IEntityFactory _entityFactory;
        private readonly IGetSimulationUnitUseCase _getSimulationUnitUseCase;

        public SpawnUnitEffectSystem(Contexts contexts, IEntityFactory entityFactory, IGetSimulationUnitUseCase getSimulationUnitUseCase)
            : base(contexts.game)
        {
            _gameContext = contexts.game;
            _entityFactory = entityFactory;
            _getSimulationUnitUseCase = getSimulationUnitUseCase;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.SpawnUnitEffect, GameMatcher.Triggered).Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasSpawnUnitEffect && entity.isTriggered && entity.hasOwner;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (var effect in entities)
            {
                var owner = _gameContext.GetEntityWithId(effect.owner.Id);
                if (owner == null) continue;
                var spawn = effect.spawnUnitEffect;
                var simulationUnit = _getSimulationUnitUseCase.GetUnit(spawn.Code, spawn.Level);
                for (var i = 0; i < spawn.Quantity; i++)
                {
                    var unit = _entityFactory.CreateUnit(simulationUnit, owner.isEnemy);
                    // ReplacePosition overrides any position the factory set, and an owner without
                    // a position leaves the factory's. Example: an owner at 4 with offset -1 puts
                    // every spawned unit at 3, so they all share one spot.
                    if (owner.hasPosition) unit.ReplacePosition(owner.position.Value + spawn.Offset);
                }
            }
        }
    }
}
