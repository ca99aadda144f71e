/*
 * Levels up a card in the player's collection. Before calling the server, it reads the card's
 * current level and its level-up cost. When the server responds, the chain runs in order: it
 * stores the card at its old level plus one, subtracts the cost from the player's coins, builds
 * the result model, logs the level-up event and the new coin balance, and notifies the mission
 * tracker. The new level and the cost come from the values read before the request, not from the
 * response.
 */
using System.Collections.Generic;
using Assets.Scripts.Data.Log.Amplitude;
using Assets.Scripts.Domain;
using Assets.Scripts.Domain.Model;
using Assets.Scripts.Domain.Repository;
using Data.Card;
using Data.Model.Responses;
using Domain.Model;
using Domain.Model.Card;
using Domain.Repository;
using Mission.Domain.Service;
using UniRx;

namespace Garvotor.Domain.UseCase
{
    public class UpgradeCardUseCase : IUpgradeCardUseCase
    {
        private readonly IPlayerCardCollectionApi _playerCardCollectionApi;
        private readonly IUserRepository _userRepository;
        private readonly IPlayerRepository _playerRepository;
        private readonly IEventLogger _eventLogger;
        private readonly IPlayerCardCollectionRepository _playerCardCollectionRepository;
        private readonly ICardLevelUpDefinitionRepository _cardLevelUpDefinitionRepository;
        private readonly MissionEventsTracker _missionEventsTracker;
        private readonly ICardDefinitionRepository _cardDefinitionRepository;

        public UpgradeCardUseCase(IUserRepository userRepository, IPlayerRepository playerRepository, IPlayerCardCollectionApi playerCardCollectionApi,
                                  IEventLogger eventLogger, IPlayerCardCollectionRepository playerCardCollectionRepository, ICardDefinitionRepository cardDefinitionRepository,
                                  ICardLevelUpDefinitionRepository cardLevelUpDefinitionRepository, MissionEventsTracker missionEventsTracker)
        {
            _userRepository = userRepository;
            _playerRepository = playerRepository;
            _playerCardCollectionApi = playerCardCollectionApi;
            _eventLogger = eventLogger;
            _playerCardCollectionRepository = playerCardCollectionRepository;
            _cardDefinitionRepository = cardDefinitionRepository;
            _cardLevelUpDefinitionRepository = cardLevelUpDefinitionRepository;
            _missionEventsTracker = missionEventsTracker;
        }

        public IObservable<UpgradedCardModel> LevelUp(string cardCode)
        {
            User user = _userRepository.Get();
            CollectionCard cardToUpdate = _playerCardCollectionRepository.Get(cardCode);
            CardDefinition cardDefinition = _cardDefinitionRepository.Get(cardCode);
            // The cost definition is looked up by the card's rarity and its current level, before
            // anything changes.
            CardLevelUpDefinition cardToUpdateLevelUpDefinition = _cardLevelUpDefinitionRepository.Get(cardDefinition.Rarity, cardToUpdate.Level).Value;

            // Side effects run on each response in chain order. A failed request skips all of
            // them, so the local card level and coins change only after the server call succeeds.
            IObservable<UpgradedCardModel> observable = _playerCardCollectionApi.LevelUp(user, cardCode)
                .Do((LevelUpResponse _) => { ReplacePlayerCollectionCard(cardCode, cardToUpdate); })
                .Do((LevelUpResponse _) => { UpdatePlayerProfile(cardToUpdateLevelUpDefinition); })
                .Select((LevelUpResponse _) => { return ToUpgradedCardModel(cardCode, cardToUpdate); })
                .Do((UpgradedCardModel upgradedCardModel) => { LogCardLevelUp(upgradedCardModel, cardToUpdateLevelUpDefinition); })
                .Do(LogUserCoinsBalance)
                .Do(TrackMissionProgress);

            return observable;
        }

        /// <summary>
        /// Reads the coin count after UpdatePlayerProfile has subtracted the cost, because this
        /// step comes later in the chain.
        /// </summary>
        private void LogUserCoinsBalance(UpgradedCardModel obj)
        {
            PlayerProfile playerProfile = _playerRepository.Get().PlayerProfile;
            _eventLogger.LogUserProperty(UserPropertyName.CoinsBalance, playerProfile.Coins.ToString());
        }

        private void TrackMissionProgress(UpgradedCardModel upgradedCardModel)
        {
            _missionEventsTracker.CharacterLeveledUp();
        }

        /// <summary>
        /// The new level is based on the card as read before the request. For example, a card read
        /// at level 3 is stored as level 4.
        /// </summary>
        private void ReplacePlayerCollectionCard(string cardCode, ICollectionCard cardToUpdate)
        {
            var playerCollectionCard = new CollectionCard(cardCode, cardToUpdate.Level + 1);
            _playerCardCollectionRepository.Replace(playerCollectionCard);
        }

        private void UpdatePlayerProfile(CardLevelUpDefinition cardToUpdateLevelUpDefinition)
        {
            IPlayer player = _playerRepository.Get();
            // Subtracts the cost tied to the card's level before the upgrade.
            player.PlayerProfile.SubtractCoins(cardToUpdateLevelUpDefinition.CoinsRequiredToUpgrade());
        }

        private static UpgradedCardModel ToUpgradedCardModel(string cardCode, ICollectionCard cardToUpdate)
        {
            // Uses the same old-level-plus-one rule as ReplacePlayerCollectionCard, so the
            // returned model matches the stored card.
            return new UpgradedCardModel(cardCode, cardToUpdate.Level + 1);
        }

        private void LogCardLevelUp(UpgradedCardModel upgradedCard, CardLevelUpDefinition cardLevelUpDefinition)
        {
            IDictionary<string, object> upgradeCardEvent = new Dictionary<string, object>();
            upgradeCardEvent.Add(UserPropertyName.UnitName.ToString(), upgradedCard.Code);
            upgradeCardEvent.Add(UserPropertyName.UnitLevel.ToString(), upgradedCard.Level);
            upgradeCardEvent.Add(UserPropertyName.CoinsSpent.ToString(), cardLevelUpDefinition.CoinsRequiredToUpgrade());
            // The event carries the card code, its new level and the coins spent, each keyed by
            // the name of a UserPropertyName value.
            _eventLogger.LogEventWithData(EventName.UnitLevelUp, upgradeCardEvent);
        }
    }
}
