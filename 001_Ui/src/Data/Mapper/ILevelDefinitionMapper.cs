/*
 * Maps level definition responses to domain LevelDefinitions, either one at a time through IMapper
 * or as a whole list.
 */
using System.Collections.Generic;
using Data.Model.Responses;
using Domain.Mapper;
using Domain.Model;

namespace Data.Mapper
{
    public interface ILevelDefinitionMapper : IMapper<LevelDefinitionResponse, LevelDefinition>
    {
        IList<LevelDefinition> MapToLevelDefinitions(IList<LevelDefinitionResponse> input);
    }
}
