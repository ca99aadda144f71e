/*
 * Derives each world's level range from the list order. A world ends one level before the next
 * entry's starting level, and the final world ends at the supplied lastLevel. An empty input
 * yields an empty list.
 */
using Data.Model.Responses;
using Domain.Model;
using System.Collections.Generic;

namespace Data.Mapper
{
    /// <summary>
    /// Data layer mapper to map WorldDefinitionResponse into WorldDefinition
    /// </summary>
    public class WorldDefinitionMapper : IWorldDefinitionMapper
    {
        public WorldDefinitionMapper()
        {
        }

        /// <summary>
        /// Entries are used in the order given; nothing here sorts them by startingLevel.
        /// </summary>
        public IList<WorldDefinition> MapToWorldDefinitions(IList<WorldDefinitionResponse> input, int lastLevel)
        {
            List<WorldDefinition> worldDefinitions = new List<WorldDefinition>();
            for (int index = 0; index < input.Count; index++)
            {
                int worldLastLevel = CalculateWorldLastLevel(input, index, lastLevel);
                worldDefinitions.Add(MapToWorldDefinition(input[index], worldLastLevel));
            }
            return worldDefinitions;
        }

        public WorldDefinition MapToWorldDefinition(WorldDefinitionResponse worldDefinitionResponse,
            int worldLastLevel)
        {
            return new WorldDefinition(worldDefinitionResponse.ordinal, worldDefinitionResponse.startingLevel,
                worldLastLevel);
        }

        private int CalculateWorldLastLevel(IList<WorldDefinitionResponse> worldDefinitions, int currentWorldIndex,
            int lastLevel)
        {
            // With starting levels 1, 11 and 21 and lastLevel 30, the worlds end at 10, 20 and 30.
            return currentWorldIndex < worldDefinitions.Count - 1 ?
                worldDefinitions[currentWorldIndex + 1].startingLevel - 1 : lastLevel;
        }
    }
}
