/*
 * World definition store: saves a list, lists all, and gets one for a given level or for the
 * current level.
 */
using System.Collections.Generic;
using Domain.Model;

namespace Domain.Repository
{
    public interface IWorldDefinitionRepository
    {
        IList<WorldDefinition> GetAll();

        WorldDefinition GetByLevel(int level);

        WorldDefinition GetByCurrentLevel();

        void Store(IList<WorldDefinition> worldDefinitions);
    }
}
