/*
 * Maps world definition responses to WorldDefinitions, either singly or as a list; both methods
 * also take a lastLevel int for each mapping.
 */
using System.Collections.Generic;
using Catalogue;
using Data.Model.Responses;
using Domain.Model;
using Utils;

namespace Data.Mapper
{
    public interface IWorldDefinitionMapper
    {
        IList<WorldDefinition> MapToWorldDefinitions(IList<WorldDefinitionResponse> input, int lastLevel);
        WorldDefinition MapToWorldDefinition(WorldDefinitionResponse worldDefinitionResponse, int lastLevel);
    }
}
