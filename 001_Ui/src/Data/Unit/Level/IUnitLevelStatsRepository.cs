/*
 * Stores unit level stat definitions, lists them, and looks one up by code and level, returning
 * Maybe.
 */
using System.Collections.Generic;
using Catalogue;
using Utils;

namespace Data.Unit.Level
{
    public interface IUnitLevelStatsRepository
    {
        void Store(IEnumerable<UnitLevelStatDefinition> unitLevelStatDefinitions);
        Maybe<UnitLevelStatDefinition> Get(string code, int level);
        IEnumerable<UnitLevelStatDefinition> GetAll();
    }
}
