using Assets.Scripts.Game.Factory;
using Data.Unit.Level;
using Entitas;

namespace Assets.Scripts.Game.Enemy
{
    /// <summary>
    /// Puts the loaded level's bosses on the battlefield, in the level's order, which is the order
    /// they are fought in.
    /// </summary>
    public class CreateBossesSystem : IInitializeSystem
    {
        private readonly GameContext _gameContext;
        private readonly IEntityFactory _entityFactory;
        private readonly IUnitLevelStatsRepository _unitLevelStatsRepository;

        public CreateBossesSystem(Contexts contexts, IEntityFactory entityFactory, IUnitLevelStatsRepository unitLevelStatsRepository)
        {
            _gameContext = contexts.game;
            _entityFactory = entityFactory;
            _unitLevelStatsRepository = unitLevelStatsRepository;
        }

        public void Initialize()
        {
            foreach (var bossCode in _gameContext.loadedLevel.BossCodes)
            {
                // Bosses have a single stats level and cost nothing to play.
                var stats = _unitLevelStatsRepository.Get(bossCode, 1).Value;
                _entityFactory.CreateUnit(new global::Game.Simulation.SimulationUnit(stats, 0), true);
            }
        }
    }
}
