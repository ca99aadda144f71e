/*
 * Builds the player's card list by enriching each card in the stored collection. For every
 * collection card it loads the card definition by code and the level-up definition by rarity and
 * level. It also checks whether a next level exists and whether the player can upgrade, then packs
 * all of these into a PlayerCard. The result keeps the collection's order and is rebuilt on every
 * call.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Domain.Model;
using Data.Card;
using Domain.Model.Card;
using Domain.Repository;
using Domain.Service;
using Utils;

namespace Domain.UseCase
{
    public class GetUserCardCollectionUseCase : IGetUserCardCollectionUseCase
    {
        private readonly IPlayerCardCollectionRepository _playerCardCollectionRepository;
        readonly ICardDefinitionRepository _cardDefinitionRepository;
        readonly ICardLevelUpDefinitionRepository _cardLevelUpDefinitionRepository;
        readonly ICardLevelUpDomainService _cardLevelUpDomainService;
        readonly IPlayerCardDomainService _playerCardDomainService;

        public GetUserCardCollectionUseCase(IPlayerCardCollectionRepository playerCardCollectionRepository, ICardDefinitionRepository cardDefinitionRepository, ICardLevelUpDefinitionRepository cardLevelUpDefinitionRepository, ICardLevelUpDomainService cardLevelUpDomainService, IPlayerCardDomainService playerCardDomainService)
        {
            _playerCardCollectionRepository = playerCardCollectionRepository;
            _cardDefinitionRepository = cardDefinitionRepository;
            _cardLevelUpDefinitionRepository = cardLevelUpDefinitionRepository;
            _cardLevelUpDomainService = cardLevelUpDomainService;
            _playerCardDomainService = playerCardDomainService;
        }

        public List<PlayerCard> GetPlayerCards()
        {
            return _playerCardCollectionRepository.GetAll()
                .Select(ToPlayerCardFunction).ToList();
        }

        private PlayerCard ToPlayerCardFunction(CollectionCard collectionCard)
        {
            var cardDefinition = _cardDefinitionRepository.Get(collectionCard.Code);
            // The level-up data depends on both rarity and current level, so the card definition
            // must be read first. Value is taken straight from the Maybe.
            var cardLevelUpDefinition = GetCardLevelUpDefinition(cardDefinition.Rarity, collectionCard.Level).Value;
            // HasNextLevel works from the code and level alone, while CanUpgrade receives the
            // whole collection card.
            var cardHasNextLevel = _cardLevelUpDomainService.HasNextLevel(collectionCard.Code, collectionCard.Level);
            var cardCanUpgrade = _playerCardDomainService.CanUpgrade(collectionCard);
            
            return ToPlayerCard(collectionCard, cardLevelUpDefinition, cardHasNextLevel, cardCanUpgrade, cardDefinition);
        }

        private PlayerCard ToPlayerCard(ICollectionCard collectionCard,
            CardLevelUpDefinition cardLevelUpDefinition, bool hasNextLevel , bool canUpgrade, CardDefinition definition)
        {
           // Coins to upgrade and XP reward come from the level-up definition, rarity and energy
           // cost come from the card definition, and code and level come from the collection card.
           // Two arguments are fixed at 1.
           return new PlayerCard(collectionCard.Code,
                definition.Rarity,
                collectionCard.Level,
                1,
                definition.EnergyCost ,
                1,
                cardLevelUpDefinition.CoinsRequiredToUpgrade() ,
                cardLevelUpDefinition.XpReward,
                hasNextLevel,
                canUpgrade);
        }
        private Maybe<CardLevelUpDefinition> GetCardLevelUpDefinition(RarityType rarity, int cardLevel)
        {
            return _cardLevelUpDefinitionRepository.Get(rarity, cardLevel);
        }
    }
}
