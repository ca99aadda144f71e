/*
 * Level definition store: saves a list, lists all, gets the last, and looks up by level number or
 * character code, those two lookups returning Maybe.
 */
using System.Collections.Generic;
using Domain.Model;
using Utils;

namespace Domain.Repository
{
    public interface ILevelDefinitionRepository
    {
        IEnumerable<LevelDefinition> GetAll();
        Maybe<LevelDefinition> Get(int level);
        Maybe<LevelDefinition> GetByCharacterCode(string characterCode);
        LevelDefinition GetLast();
        void Store(IList<LevelDefinition> levelDefinitions);
    }
}
