/*
 * Loads a player's card collection and deck through the REST client and sends the local deck back
 * to it, caching results in the deck and collection repositories. A fetch maps one response twice:
 * first into a deck for the deck repository, then into the card list that is stored and emitted.
 * An update reads the stored deck at subscription time, maps it into a request and reports true
 * once the client call emits. Level-up is passed straight to the client.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Data.Client;
using Data.Model.Requests;
using Data.Model.Responses;
using Domain.Mapper;
using Domain.Model.Card;
using Domain.Model.Deck;
using Domain.Repository;
using Garvotor.Logger;
using UniRx;
using Assets.Scripts.Domain.Model;
using Domain.Model;
using Assets.Scripts.Domain.Repository;

namespace Assets.Scripts.Data
{
    public class PlayerCardCollectionRest : IPlayerCardCollectionApi
    {
        private readonly ITurboRestClient _turboRestClient;
        private readonly IMapper<IDeck, UpdateDeckRequest> _deckToUpdateDeckRequestMapper;
        private readonly IPlayerCardCollectionRepository _playerCardCollectionRepository;
        private readonly IPlayerDeckRepository _playerDeckRepository;
        private readonly IMapper<PlayerCardCollectionResponse, IDeck> _cardCollectionResponseToDeckMapper;
        private readonly IMapper<PlayerCardCollectionResponse, List<CollectionCard>> _cardCollectionResponseToCardCollectionMapper;

        public PlayerCardCollectionRest(ITurboRestClient turboRestClient,
            IMapper<IDeck, UpdateDeckRequest> deckToUpdateDeckRequestMapper,
            IPlayerCardCollectionRepository playerCardCollectionRepository,
            IPlayerDeckRepository playerDeckRepository,
            IMapper<PlayerCardCollectionResponse, IDeck> cardCollectionResponseToDeckMapper,
            IMapper<PlayerCardCollectionResponse, List<CollectionCard>> cardCollectionResponseToCardCollectionMapper)
        {
            _turboRestClient = turboRestClient;
            _deckToUpdateDeckRequestMapper = deckToUpdateDeckRequestMapper;
            _playerCardCollectionRepository = playerCardCollectionRepository;
            _playerDeckRepository = playerDeckRepository;
            _cardCollectionResponseToDeckMapper = cardCollectionResponseToDeckMapper;
            _cardCollectionResponseToCardCollectionMapper = cardCollectionResponseToCardCollectionMapper;
        }

        public IObservable<List<CollectionCard>> FetchCollection(User user)
        {
            DLog.Info("Player collection not found in storage. Requesting one");
            return FetchCollectionFromRestClient(user);
        }

        private IObservable<List<CollectionCard>> FetchCollectionFromRestClient(User user)
        {
            // The deck is stored as a side effect before the cards are mapped, so both
            // repositories are written from the same response. The mapped card list is then stored
            // and passed on to subscribers.
            return
                _turboRestClient.GetPlayerCollection(user.UserId, user.SessionId)
                    .Do(StorePlayerDeck)
                    .Select(_cardCollectionResponseToCardCollectionMapper.Map)
                    .Do(_playerCardCollectionRepository.Store);
        }

        private void StorePlayerDeck(PlayerCardCollectionResponse response)
        {
            IDeck newDeck = _cardCollectionResponseToDeckMapper.Map(response);
            _playerDeckRepository.Store(newDeck);
        }

        public IObservable<bool> UpdateDeck(User user)
        {
            // Defer postpones GetDeck until subscription, so each subscriber sends the deck as it
            // is then, not as it was when UpdateDeck was called. Each client emission becomes
            // true; a failed call arrives as an error on the stream, not as false.
            return Observable.Defer(() => Observable.Return(_playerDeckRepository.GetDeck()))
                .Select(_deckToUpdateDeckRequestMapper.Map)
                .SelectMany(request => _turboRestClient.UpdateDeck(user.UserId, user.SessionId, request))
                .Select(_ => true)
                .Do((_) => { DLog.Info("Deck updated successfully!"); });
        }

        public IObservable<LevelUpResponse> LevelUp(User user, string cardCode)
        {
            return _turboRestClient.LevelUp(user.UserId, user.SessionId, cardCode);
        }
    }
}
