/*
 * Looks up card level-up definitions in two steps: it resolves the card's rarity from its card
 * definition, then queries level-up data by rarity and level. Because the lookup uses only rarity
 * and level, all cards of one rarity share the same level table.
 */
using Data.Card;
using Assets.Scripts.Domain.Model;
using Utils;
using Domain.Model.Card;

namespace Domain.Service
{
    public class CardLevelUpDomainService : ICardLevelUpDomainService
    {
        private readonly ICardDefinitionRepository _cardDefinitionRepository;
        private readonly ICardLevelUpDefinitionRepository _cardLevelUpDefinitionRepository;

        public CardLevelUpDomainService(ICardDefinitionRepository cardDefinitionRepository,
            ICardLevelUpDefinitionRepository cardLevelUpDefinitionRepository)
        {
            _cardDefinitionRepository = cardDefinitionRepository;
            _cardLevelUpDefinitionRepository = cardLevelUpDefinitionRepository;
        }

        public bool HasNextLevel(string code, int level)
        {
            var cardDefinition = _cardDefinitionRepository.Get(code);

            // A next level exists exactly when a definition is stored for level + 1, so a level 3
            // card is checked against its rarity's level 4 entry.
            return GetCardLevelUpDefinition(cardDefinition.Rarity, level + 1).HasValue();
        }

        public Maybe<CardLevelUpDefinition> Get(string cardCode, int level)
        {
            var cardDefinition = _cardDefinitionRepository.Get(cardCode);

            return GetCardLevelUpDefinition(cardDefinition.Rarity, level);
        }

        private Maybe<CardLevelUpDefinition> GetCardLevelUpDefinition(RarityType rarity, int level)
        {
            return _cardLevelUpDefinitionRepository.Get(rarity, level);
        }
    }
}
