/*
 * Builds the reserve section of the deck screen. Bind creates a collection card per reserve card
 * through the factory, wraps each in a ReserveCardView keyed by card code, and fades it in. Clicks
 * travel from card to ReserveCardView to this group, then on to DeckView.OnReserveClickedCard.
 * SwapCards keeps the dictionary in step with the grid when one card leaves the reserve and
 * another takes a given position.
 */
using System;
using System.Collections.Generic;
using Domain.Model.Card;
using Ui.Screens.Deck.View.Model;
using Ui.Screens.Deck.View.Model.Factory;
using UniRx;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Ui.Screens.Deck.View
{
    public class ReserveGroupView : MonoBehaviour
    {
        [SerializeField]
        private Transform _cardGroup;

        [SerializeField]
        private GameObject _headerContainer;

        /// <summary>
        /// Keyed by card code and recreated on each Bind. Dictionary.Add throws on a duplicate, so
        /// each code may appear once.
        /// </summary>
        private Dictionary<string, ReserveCardView> _groupReserveCardViews;

        private const string PathToPrefab = "UI/Views/Cards/CollectionCard";

        private DeckView _deckView;
        private ICollectionCardViewFactory _collectionCardViewFactory;
        private int _playerCoins;
        /// <summary>
        /// Becomes true once the reserve sequence completes, after every card has been created.
        /// </summary>
        public bool UiReady { get; private set; }

        /// <summary>
        /// Header and grid stay hidden until Bind decides from the card count.
        /// </summary>
        public void Start()
        {
            ActivateParent(false);
        }

        public void Bind(
            DeckView deckView,
            ReserveGroupViewModel reserveGroupViewModel,
            ICollectionCardViewFactory collectionCardViewFactory,
            int playerCoins)
        {
            _collectionCardViewFactory = collectionCardViewFactory;
            _groupReserveCardViews = new Dictionary<string, ReserveCardView>();
            _deckView = deckView;
            _playerCoins = playerCoins;

            List<PlayerCard> reserveCardViewModels = reserveGroupViewModel.ReserveCardViewModels;
            
            // With 0 reserve cards, the header and the grid's parent stay hidden; with any cards,
            // both are shown.
            ActivateParent(reserveCardViewModels.Count > 0);

            reserveCardViewModels.ToObservable()
                .Subscribe(CreateCollectionCardView,
                    () => UiReady = true);
        }

        private void CreateCollectionCardView(PlayerCard playerCard)
        {
            // Every reserve card's level bar uses the same _playerCoins value given to Bind.
            CollectionCardView collectionCardView = _collectionCardViewFactory.Create(PathToPrefab, _cardGroup, playerCard, _playerCoins);
            ReserveCardView reserveCardView = CreateReserveCardViewInGroup(collectionCardView);
            
            _groupReserveCardViews.Add(playerCard.Code, reserveCardView);
            
            CardEffects.FadeIn(collectionCardView);
        }
        
        private void ActivateParent(bool isActive)
        {
            _headerContainer.SetActive(isActive);
            _cardGroup.parent.gameObject.SetActive(isActive);
        }

        private ReserveCardView CreateReserveCardViewInGroup(CollectionCardView collectionCardView)
        {
            return new ReserveCardView(collectionCardView, this);
        }

        public ReserveCardView GetCardInGroup(string cardCode)
        {
            return _groupReserveCardViews[cardCode];
        }

        public void OnClickedCard(string cardCode)
        {
            _deckView.OnReserveClickedCard(cardCode);
        }
        
        /// <summary>
        /// Removal runs first, so swapping in a card with the same code does not hit a duplicate
        /// key. The removed card's GameObject is neither moved nor destroyed here.
        /// </summary>
        public void SwapCards(string cardCodeToRemoveFromReserve, CollectionCardView cardToAdd, int positionInGrid)
        {
            RemoveCard(cardCodeToRemoveFromReserve);
            AddCard(cardToAdd, positionInGrid);
        }

        private void AddCard(CollectionCardView cardToAdd, int positionInGrid)
        {
            cardToAdd.transform.SetParent(_cardGroup);
            // The sibling index sets the grid slot: 0 is first, and 2 makes the card third.
            cardToAdd.transform.SetSiblingIndex(positionInGrid);

            ReserveCardView reserveCardView = CreateReserveCardViewInGroup(cardToAdd);
            _groupReserveCardViews.Add(cardToAdd.CardCode, reserveCardView);
        }

        /// <summary>
        /// Disposes the card's click subscription and drops its entry. Throws KeyNotFoundException
        /// through GetCardInGroup if the code is absent.
        /// </summary>
        private void RemoveCard(string cardCodeToRemoveFromReserve)
        {
            ReserveCardView cardView = GetCardInGroup(cardCodeToRemoveFromReserve);
            cardView.DisposeEvent();
            _groupReserveCardViews.Remove(cardCodeToRemoveFromReserve);
        }
    }
}
