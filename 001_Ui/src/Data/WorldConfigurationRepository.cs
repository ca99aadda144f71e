/*
 * Loads world configuration assets from Unity Resources. It returns either all of them sorted by
 * ordinal, or the one for the world that the current level belongs to, as resolved by the world
 * definition repository.
 */
using System.Collections.Generic;
using System.Linq;
using Configuration.Levels;
using Domain.Repository;
using UnityEngine;

namespace Data
{
    public class WorldConfigurationRepository : IWorldConfigurationRepository
    {
        private const string ConfigurationWorlds = "Configuration/Worlds";
        private const string WorldPath = "{0}/World {1}";
        
        private readonly IWorldDefinitionRepository _worldDefinitionRepository;

        public WorldConfigurationRepository(IWorldDefinitionRepository worldDefinitionRepository)
        {
            _worldDefinitionRepository = worldDefinitionRepository;
        }

        public IList<WorldConfiguration> GetAll()
        {
            return Resources
                .LoadAll<WorldConfiguration>(ConfigurationWorlds)
                .OrderBy(x => x.Ordinal)
                .ToList();
        }

        public WorldConfiguration GetByCurrentLevel()
        {
            var worldOrdinal = _worldDefinitionRepository.GetByCurrentLevel().Ordinal;
            // For world ordinal 2 this builds the path "Configuration/Worlds/World 2".
            // Resources.Load returns null if no asset of that type exists there.
            var path = string.Format(WorldPath, ConfigurationWorlds, worldOrdinal);
            return Resources.Load<WorldConfiguration>(path);
        }
    }
}
