/*
 * Holds the world definitions supplied through Store and finds the world a level falls in;
 * GetByCurrentLevel takes the level from the selected-level repository. Store must be called
 * before any lookup, because the list starts unset.
 */
using System.Collections.Generic;
using System.Linq;
using Domain.Model;
using Domain.Repository;
using Game.Setup;

namespace Data
{
    public class WorldDefinitionRepository : IWorldDefinitionRepository
    {
        private readonly ISelectedLevelRepository _selectedLevelRepository;
        private IList<WorldDefinition> _worldDefinitions;

        public WorldDefinitionRepository(ISelectedLevelRepository selectedLevelRepository)
        {
            _selectedLevelRepository = selectedLevelRepository;
        }

        public IList<WorldDefinition> GetAll()
        {
            return _worldDefinitions.OrderBy(x => x.Ordinal).ToList();
        }

        public WorldDefinition GetByLevel(int level)
        {
            // Picks the highest-ordinal world whose StartingLevel is at most the level. With
            // worlds starting at 1 and 11, level 15 gives the second; if no world qualifies, First
            // throws InvalidOperationException.
            return _worldDefinitions
                .Where(x => x.StartingLevel <= level)
                .OrderByDescending(x => x.Ordinal)
                .First();
        }

        public WorldDefinition GetByCurrentLevel()
        {
            var level = _selectedLevelRepository.GetLevel();
            return GetByLevel(level);
        }

        public void Store(IList<WorldDefinition> worldDefinitions)
        {
            _worldDefinitions = worldDefinitions;
        }
    }
}
