/*
 * Decides whether a collection card can be upgraded. A level-up definition must exist for the
 * card's next level, and the player's coins must cover the cost stored in the definition for the
 * card's current level.
 */
using Data.Card;
using Assets.Scripts.Domain.Repository;
using Domain.Model;
using Domain.Model.Card;

namespace Domain.Service
{
    public class PlayerCardDomainService : IPlayerCardDomainService
    {
        private readonly IPlayerRepository _playerRepository;
        private readonly ICardLevelUpDefinitionRepository _cardLevelUpDefinitionRepository;
        private readonly ICardLevelUpDomainService _cardLevelUpDomainService;
        private readonly ICardDefinitionRepository _cardDefinitionRepository;

        public PlayerCardDomainService(IPlayerRepository playerRepository, ICardLevelUpDomainService cardLevelUpDomainService,
            ICardLevelUpDefinitionRepository cardLevelUpDefinitionRepository, ICardDefinitionRepository cardDefinitionRepository)
        {
            _playerRepository = playerRepository;
            _cardLevelUpDomainService = cardLevelUpDomainService;
            _cardLevelUpDefinitionRepository = cardLevelUpDefinitionRepository;
            _cardDefinitionRepository = cardDefinitionRepository;
        }

        public bool CanUpgrade(ICollectionCard collectionCard)
        {
            var hasNextLevel = _cardLevelUpDomainService.HasNextLevel(collectionCard.Code, collectionCard.Level);
            var cardDefinition = _cardDefinitionRepository.Get(collectionCard.Code);
            // The current level's entry supplies the price of moving up. Every lookup here runs
            // before the && below, even when there is no next level.
            var cardLevelUpDefinition = _cardLevelUpDefinitionRepository.Get(cardDefinition.Rarity, collectionCard.Level).Value;
            var player = _playerRepository.Get();
            var playerCoins = player.PlayerProfile.Coins;

            // For a level 3 card, 500 coins and a level 3 cost of 400, an existing level 4 entry
            // gives true; without a level 4 entry the result is false whatever the coins.
            return hasNextLevel && HasEnoughCoins(playerCoins, cardLevelUpDefinition);
        }

        private static bool HasEnoughCoins(int playerCoins, CardLevelUpDefinition cardLevelUpDefinition)
        {
            // Equality counts as enough, so 400 coins against a cost of 400 passes.
            return playerCoins >= cardLevelUpDefinition.CoinsRequiredToUpgrade();
        }
    }
}
