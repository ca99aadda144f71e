/*
 * Copies each level definition response field by field into a LevelDefinition: level, boss codes,
 * available questions, character to unlock and power-up to unlock.
 */
using Data.Model.Responses;
using Domain.Mapper;
using Domain.Model;
using System.Collections.Generic;
using System.Linq;


namespace Data.Mapper
{
    public class LevelDefinitionMapper : ILevelDefinitionMapper, IMapper<LevelDefinitionResponse, LevelDefinition>
    {
        public LevelDefinitionMapper()
        {
        }

        /// <summary>
        /// Keeps input order, with one definition per response; a null list throws
        /// ArgumentNullException from Select.
        /// </summary>
        public IList<LevelDefinition> MapToLevelDefinitions(IList<LevelDefinitionResponse> input)
        {
            return input.Select(Map).ToList();
        }

        public LevelDefinition Map(LevelDefinitionResponse input)
        {
            return new LevelDefinition(
                input.level,
                input.bossCodes,
                input.availableQuestions,
                input.characterToUnlockCode,
                input.powerUpToUnlockCode
                );
        }


    }
}
