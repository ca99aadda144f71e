/*
 * Builds a domain Arena from an arena response, resolving each unlocked card code against a
 * supplied list of card definitions.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Domain.Model;
using Data.Card;
using Data.Model.Responses;
using Domain.Model.Card;

namespace Assets.Scripts.Data.Mapper
{
    public class ArenaModelMapper
    {
        private readonly ICardDefinitionRepository _cardDefinitionRepository;

        public ArenaModelMapper(ICardDefinitionRepository cardDefinitionRepository)
        {
            _cardDefinitionRepository = cardDefinitionRepository;
        }

        public global::Assets.Scripts.Domain.Model.Arena Map(ArenaResponse input, List<CardDefinition> cardDefinitions)
        {
            var unlockedCards = input.cardsCodesUnlocked
                .Select(GetCardDefinition(cardDefinitions)).ToList();
            return new global::Assets.Scripts.Domain.Model.Arena(input.ordinal, input.code, input.eloRequired, unlockedCards);
        }

        /// <summary>
        /// Returns a lookup that scans the list for the first definition with an equal code. A code
        /// with no match puts null into the unlocked card list.
        /// </summary>
        private static System.Func<string, CardDefinition> GetCardDefinition(
            List<CardDefinition> unitDefinitions)
        {
            return cardCode => unitDefinitions.Find(definition => definition.Code.Equals(cardCode));
        }
    }
}
