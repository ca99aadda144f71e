/*
 * Looks up unit level stats by code and level, returned as Maybe.
 */
using Catalogue;
using Utils;

namespace Domain.UseCase
{
    public interface IGetUnitLevelStatsUseCase
    {
        Maybe<UnitLevelStatDefinition> GetUnitLevelStats(string code, int level);
    }
}
