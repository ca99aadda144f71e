/*
 * Drives the deck screen view. On attach it reads the deck, to-be-discovered, reserve and locked
 * card models from the deck use cases and hands them to the view, then logs the player's card
 * levels as a user property. Card clicks become contextual menu models carrying the player's
 * current coins, and screen clicks or drags cancel any open menu or swap. A completed reserve/deck
 * pair is saved through the use cases while the view swaps the cards straight away, and the update
 * subscription is disposed when the view detaches.
 */
namespace Ui.Screens.Deck.Presenter
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Assets.Scripts.Ui.Base;
    using Assets.Scripts.Data.Log.Amplitude;
    using Assets.Scripts.Domain.Repository;
    using Assets.Scripts.Ui.Screens.StatsScreen;
    using Domain.Model;
    using Domain.Model.Card;
    using Garvotor.Logger;
    using Ui.Screens.Deck.View.Model;
    using Ui.Screens.Deck.View.Model.Factory;
    using UniRx;
    using Utils;

    public class DeckPresenter : BasePresenter<IDeckView>
    {
        /// <summary>
        /// Fetched once in the constructor; coins are read from its profile on each use, so menus
        /// show the coin count at click time.
        /// </summary>
        private readonly IPlayer _player;
        private readonly ICollectionCardViewFactory _collectionCardViewFactory;
        private readonly IEventLogger _eventLogger;

        private readonly IDeckUseCases _deckUseCases;
        private IDisposable _updateDeckObserver;

        public DeckPresenter(IPlayerRepository playerRepository,
            ICollectionCardViewFactory collectionCardViewFactory, IDeckUseCases deckUseCases, IEventLogger eventLogger)
        {
            this._player = playerRepository.Get();
            this._collectionCardViewFactory = collectionCardViewFactory;
            this._deckUseCases = deckUseCases;
            this._eventLogger = eventLogger;
        }

        /// <summary>
        /// The base attach must come first, since Initialize and LogCollection work through GetView
        /// and the use cases.
        /// </summary>
        public void AttachView(IDeckView view)
        {
            base.AttachView(view);
            Initialize();
            LogCollection();
        }

        /// <summary>
        /// The view queues these binds in call order, so the deck group is bound first and the
        /// locked groups last.
        /// </summary>
        private void Initialize()
        {
            DeckGroupViewModel deckGroupViewModel = _deckUseCases.GetDeckGroupViewModel();
            GetView().ShowDeckCards(deckGroupViewModel, _collectionCardViewFactory, GetPlayerCoins());

            var toBeDiscoveredCardViewModels = _deckUseCases.GetToBeDiscoveredCardViewModels();
            GetView().ShowToBeDiscoveredCards(toBeDiscoveredCardViewModels);
            
            ReserveGroupViewModel reserveGroupViewModel = _deckUseCases.GetReserveGroupViewModel();
            GetView().ShowCollectionCards(reserveGroupViewModel, _collectionCardViewFactory, GetPlayerCoins());

            // One ShowLockedCards call per locked group model.
            _deckUseCases.GetLockedCardGroupViewModels().ForEach(GetView().ShowLockedCards);
        }

        /// <summary>
        /// First throws InvalidOperationException when no reserve card has this code.
        /// </summary>
        public void ReserveCardClicked(string cardCode)
        {
            var cardsInReserve = _deckUseCases.GetReserveCardViewModels();
            var cardViewModel = cardsInReserve.First(model => model.Code.Equals(cardCode));
            var contextMenuCardModel = ToContextMenuCardModel(cardViewModel, GetPlayerCoins());
            GetView().HideReplaceCardSlot();
            GetView().ShowContextualMenuOnReserveCard(contextMenuCardModel);
        }

        /// <summary>
        /// Any replace slot is hidden before the menu opens; the view then also uses this code to
        /// complete a pending swap.
        /// </summary>
        public void DeckCardClicked(string cardCode)
        {
            var cardsInDeck = _deckUseCases.GetDeckCardViewModels();
            var cardViewModel = cardsInDeck.FirstOrDefault(model => model.Code.Equals(cardCode));
            var contextMenuCardModel = ToContextMenuCardModel(cardViewModel, GetPlayerCoins());
            GetView().HideReplaceCardSlot();
            GetView().ShowContextualMenuOnDeckCard(contextMenuCardModel);
        }

        /// <summary>
        /// Copies the card's copy counts, upgrade coin cost and upgrade flag, together with the
        /// given coins, into the menu model.
        /// </summary>
        private CardContextualMenuModel ToContextMenuCardModel(PlayerCard cardViewModel, int playerCoins)
        {
            return new CardContextualMenuModel(cardViewModel.Code, cardViewModel.Copies,
                cardViewModel.CopiesRequiredForNextLevel,
                playerCoins,
                cardViewModel.CoinsRequiredForNextLevel, cardViewModel.CanUpgrade);
        }

        private int GetPlayerCoins()
        {
            return _player.PlayerProfile.Coins;
        }

        public void ShowInfo(string cardCode, bool isCardInDeck)
        {
            StatScreenInfo screenInfo = new StatScreenInfo(cardCode, isCardInDeck, false);
            GetView().ShowStatsScreen(screenInfo);
            GetView().HideReplaceCardSlot();
        }

        public void OnClickScreen()
        {
            CancelViewActions();
        }

        public void OnDragScreen()
        {
            CancelViewActions();
        }


        /// <summary>
        /// Hides the menu and the replace slot, resets the last card's draw order and drops any
        /// pending swap.
        /// </summary>
        private void CancelViewActions()
        {
            GetView().HideContextualMenu();
            GetView().HideReplaceCardSlot();
            GetView().SendLastSelectedCardToBottom();
            GetView().CancelSwap();
        }

        /// <summary>
        /// The view's ShowReplaceCardSlot records the last selected card as the reserve side of the
        /// next swap, so it must already be the card whose button was pressed.
        /// </summary>
        public void ContextMenuAddCardToDeckButtonPressed()
        {
            GetView().ScrollToTop();
            GetView().HideContextualMenu();
            GetView().SendLastSelectedCardToBottom();
            GetView().ShowReplaceCardSlot();
        }

        /// <summary>
        /// The saved update and the on-screen swap start together; the view swaps without waiting
        /// for the use case to emit.
        /// </summary>
        public void CardsToSwapSelected(string cardCodeToAdd, string cardCodeToRemove)
        {
            UpdatePlayerDeck(cardCodeToAdd, cardCodeToRemove);

            GetView().HideContextualMenu();
            GetView().HideReplaceCardSlot();
            GetView().SwapCards(cardCodeToAdd, cardCodeToRemove);
        }

        /// <summary>
        /// Only the latest subscription is kept in the field, and that is the one DetachEvents
        /// disposes.
        /// </summary>
        private void UpdatePlayerDeck(string cardCodeToAdd, string cardCodeToRemove)
        {
            _updateDeckObserver = _deckUseCases.UpdatePlayerDeck(cardCodeToAdd, cardCodeToRemove)
                .Subscribe(OnUpdateDeckSuccess);
        }

        private void OnUpdateDeckSuccess(bool success)
        {
            DLog.Info("Deck updated successfully!");
        }

        public void DetachView()
        {
            base.DetachView();
            DetachEvents();
        }

        private void DetachEvents()
        {
            if (_updateDeckObserver == null) return;
            _updateDeckObserver.Dispose();
        }

        public void UiReady()
        {
        }

        /// <summary>
        /// Builds a code-to-level map; for example, cards A at level 3 and B at level 1 give {A: 3,
        /// B: 1}. Dictionary.Add throws ArgumentException if two cards share a code.
        /// </summary>
        private void LogCollection()
        {
            List<PlayerCard> playerCards = _deckUseCases.GetPlayerCards();
            IDictionary<string, object> cardLevel = new Dictionary<string, object>();
            playerCards.ForEach(card => 
                cardLevel.Add(card.Code, card.Level));
            _eventLogger.LogUserProperties(UserPropertyName.PlayerDeck, cardLevel);
        }
    }
}
