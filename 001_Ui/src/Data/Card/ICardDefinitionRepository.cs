/*
 * Card definition store: saves a list, lists all, and fetches one by code.
 */
using System.Collections.Generic;
using Domain.Model.Card;

namespace Data.Card
{
    public interface ICardDefinitionRepository
    {
        IEnumerable<CardDefinition> GetAll();
        void Store(IList<CardDefinition> unitsDefinitions);
        CardDefinition Get(string code);
    }
}
