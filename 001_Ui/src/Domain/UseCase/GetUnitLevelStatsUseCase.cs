/*
 * Looks up a unit's stats for a card code and level and returns the result still wrapped in Maybe,
 * so callers decide how to handle a missing entry.
 */
using Catalogue;
using Data.Unit.Level;
using Utils;

namespace Domain.UseCase
{
    public class GetUnitLevelStatsUseCase : IGetUnitLevelStatsUseCase
    {
        private readonly IUnitLevelStatsRepository _unitLevelStatsRepository;

        public GetUnitLevelStatsUseCase(IUnitLevelStatsRepository unitLevelStatsRepository)
        {
            _unitLevelStatsRepository = unitLevelStatsRepository;
        }

        public Maybe<UnitLevelStatDefinition> GetUnitLevelStats(string code, int level)
        {
            return _unitLevelStatsRepository.Get(code, level);
        }
    }
}
