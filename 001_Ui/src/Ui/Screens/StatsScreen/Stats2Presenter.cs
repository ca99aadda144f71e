/*
 * Presents a player card on the stats screen and runs its upgrade flow.
 * InitializeInfoWithCardModel reads the card from the user collection, fills the view and records
 * whether an upgrade is allowed. UpgradeUnit then either shows the not-enough-coins text or calls
 * LevelUp, and locks the buttons while the request is pending. On success the view is refreshed
 * and the level-up display is shown; DismissUpgrade later restores the stats and buttons, while an
 * error restores the buttons at once. _canUpgrade, _isInDeck and the in-flight flag are shared
 * across these calls, so initialization must come before any upgrade.
 */
using System;
using Assets.Scripts.Ui.Base;
using Data.Card;
using Domain.UseCase;
using Garvotor.Domain.UseCase;
using Garvotor.Logger;
using System.Linq;
using Utils.Subscriber;

namespace Ui.Screens.StatsScreen
{
    public class Stats2Presenter : BasePresenter<IStat2View>, IStatActions
    {
        private readonly ICardLevelUpDefinitionRepository _cardLevelUpDefinitionRepository;
        private bool _upgradeUnitRequestActive;
        /// <summary>
        /// Set by SetViewValues; when false, UpgradeUnit only shows the not-enough-coins text.
        /// </summary>
        private bool _canUpgrade;
        /// <summary>
        /// Starts as a no-op, so LevelPressed does nothing until a card has been shown.
        /// </summary>
        private Action _levelPressedAction = () => { };
        private readonly IUpgradeCardUseCase _upgradeCard;
        private readonly IGetUserCardCollectionUseCase _getUserCardCollection;
        /// <summary>
        /// Recorded at initialization and reused each time the add button is shown again.
        /// </summary>
        private bool _isInDeck;

        public Stats2Presenter(IUpgradeCardUseCase upgradeCard, IGetUserCardCollectionUseCase getUserCardCollection)
        {
            _upgradeCard = upgradeCard;
            _getUserCardCollection = getUserCardCollection;
        }

        public void InitializeInfoWithCardModel(string cardCode, bool isInDeck)
        {
            _isInDeck = isInDeck;
            var cardModel = GetUserCard(cardCode);
            SetViewValues(cardModel);

            GetView().SetAddButtonVisibility(!_isInDeck);
            GetView().ShowUpgradeButton(cardModel.Upgradeable);
            GetView().SetCloseButtonInteractable(true);
            GetView().LoadPreviewModel(cardModel.Code);
            GetView().InitializeStats(cardModel.Code, cardModel.Level);
        }

        public void UpgradeUnit(string cardCode)
        {
            // Blocks a second tap while a request is in flight; DismissUpgrade or an error clears
            // this flag, success does not.
            if (_upgradeUnitRequestActive)
            {
                return;
            }

            if (_canUpgrade)
            {
                GetView().ResetChampionPosition();
                _upgradeCard.LevelUp(cardCode)
                    .Subscribe(new ResolvedSubscriber<UpgradedCardModel>(GetUiResolution(), OnUpgradeUnitSuccess,
                        OnUpgradeUnitError));
                // Called after subscribing; it sets the in-flight flag, disables upgrade and
                // close, and hides the add button while the request runs.
                ToggleUpgradeButtonInteractable(false);
            }
            else
            {
                GetView().ShowNotEnoughCoinsModalText();
            }
        }

        /// <summary>
        /// Rereads the card so name, level, progress and cost reflect the new level; the buttons
        /// stay locked until DismissUpgrade.
        /// </summary>
        private void OnUpgradeUnitSuccess(UpgradedCardModel cardUpgradeResult)
        {
            GetView().HideCardToLevelUpHand();

            var cardModel = GetUserCard(cardUpgradeResult.Code);
            SetViewValues(cardModel);
            GetView().RefreshTopBarView();
            GetView().ShowCardLevelUp();
            GetView().PlayUpgradeSound();
        }

        /// <summary>
        /// Called after the level-up display. It refreshes the stats for the card's current level
        /// and restores the buttons as on opening, with upgrade interactable only while the card is
        /// still upgradeable.
        /// </summary>
        public void DismissUpgrade(string cardCode)
        {
            var cardModel = GetUserCard(cardCode);
            GetView().UpdateStats(cardModel.Code, cardModel.Level);
            GetView().HideCardLevelUp();
            GetView().StopUpgradeSound();
            GetView().ShowUpgradeButton(cardModel.Upgradeable);
            GetView().SetAddButtonVisibility(!_isInDeck);
            GetView().SetUpgradeButtonInteractable(cardModel.Upgradeable);
            GetView().SetCloseButtonInteractable(true);
            _upgradeUnitRequestActive = false;
        }

        private Domain.Model.Card.PlayerCard GetUserCard(string code)
        {
            // Single throws if the code is missing from the collection or appears more than once.
            return _getUserCardCollection.GetPlayerCards().Single(card => card.Code.Equals(code));
        }

        /// <summary>
        /// Re-enables close and upgrade, shows add again as on opening, and clears the in-flight
        /// flag so the upgrade can be retried.
        /// </summary>
        private void OnUpgradeUnitError(Exception exception)
        {
            DLog.Error("Error while trying to upgrade unit");
            DLog.Exception(exception);
            GetView().SetCloseButtonInteractable(true);
            GetView().SetUpgradeButtonInteractable(true);
            GetView().SetAddButtonVisibility(!_isInDeck);
            _upgradeUnitRequestActive = false;
        }

        /// <summary>
        /// The in-flight flag is the inverse of interactable, and the add button's visibility
        /// follows interactable directly, not the deck state.
        /// </summary>
        private void ToggleUpgradeButtonInteractable(bool interactable)
        {
            _upgradeUnitRequestActive = !interactable;
            GetView().SetUpgradeButtonInteractable(interactable);
            GetView().SetCloseButtonInteractable(interactable);
            GetView().SetAddButtonVisibility(interactable);
        }

        private void SetViewValues(Domain.Model.Card.PlayerCard card)
        {
            GetView().SetName(card.Code);
            GetView().SetLevel(card.Level);
            GetView().SetProgress(card.Copies, card.CopiesRequiredForNextLevel);
            // For an upgradeable card, ready and plain progress are exclusive: 10 of 10 copies
            // shows ready and 7 of 10 shows progress. A card that is not upgradeable shows only
            // max level.
            GetView().ShowProgressReady(card.Upgradeable && HasEnoughCopiesToLevelUp(card));
            GetView().ShowProgress(card.Upgradeable && !HasEnoughCopiesToLevelUp(card));
            GetView().ShowMaxLevel(!card.Upgradeable);
            GetView().SetUpgradeCost(card.CoinsRequiredForNextLevel);

            // Captures this card, so LevelPressed shows the tip for the card shown most recently.
            _levelPressedAction = () => GetView().ShowLevelTip(card.Code, card.Level);
            // A card that is not upgradeable counts as allowed here, so only an upgradeable card
            // without CanUpgrade reaches the not-enough-coins text.
            _canUpgrade = !card.Upgradeable || card.CanUpgrade;
        }

        private static bool HasEnoughCopiesToLevelUp(Domain.Model.Card.PlayerCard card)
        {
            return card.Copies >= card.CopiesRequiredForNextLevel;
        }

        public void LevelPressed()
        {
            _levelPressedAction();
        }
    }
}
