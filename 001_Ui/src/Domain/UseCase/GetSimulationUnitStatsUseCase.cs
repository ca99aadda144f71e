/*
 * Builds a simulation unit for a card code at a given level by combining that level's stats with
 * the energy cost from the card definition.
 */
using Data.Card;
using Data.Unit.Level;
using Domain.Model;
using Game.Simulation;

namespace Domain.UseCase
{
    public class GetSimulationUnitStatsUseCase : IGetSimulationUnitUseCase
    {
        readonly IUnitLevelStatsRepository _unitLevelStatsRepository;
        readonly ICardDefinitionRepository _cardDefinitionRepository;
        
        public GetSimulationUnitStatsUseCase(IUnitLevelStatsRepository unitLevelStatsRepository, ICardDefinitionRepository cardDefinitionRepository)
        {
            _unitLevelStatsRepository = unitLevelStatsRepository;
            _cardDefinitionRepository = cardDefinitionRepository;
        }

        public ISimulationUnit GetUnit(string code, int level)
        {
            var unitLevelStatsDefinition = _unitLevelStatsRepository.Get(code, level).Value;
            // The stats and the card definition are looked up by the same code, and only
            // EnergyCost is taken from the definition.
            var cardDefinition = _cardDefinitionRepository.Get(code);
            return new SimulationUnit( unitLevelStatsDefinition, cardDefinition.EnergyCost);
        }
    }
}
