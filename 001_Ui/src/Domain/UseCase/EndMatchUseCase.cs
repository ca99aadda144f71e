/*
 * Reports the end of a match to the server and applies the server's reply to local state. Execute
 * builds the request from the match result text and the stored match id, then sends it with the
 * user's id and session id. For each response it saves the mapped player, stores the mapped
 * roster's collection and deck, and finally clears the stored match. The caller receives only
 * Unit.
 */
using System;
using Assets.Scripts.Data.Client;
using Assets.Scripts.Domain.Model;
using Assets.Scripts.Domain.Repository;
using Domain.Mapper;
using Domain.Model;
using Domain.Repository;
using Data.Model.Requests;
using Data.Model.Responses;
using UniRx;
using Data.Mapper;

namespace Domain.UseCase
{
    public class EndMatchUseCase : IEndMatchUseCase
    {
        readonly ITurboRestClient _turboRestClient;
        readonly PlayerModelMapper _playerModelMapper;
        readonly Assets.Scripts.Domain.Repository.IUserRepository _userRepository;
        readonly IMapper<PlayerRosterItemResponse[], PlayerRoster> _playerRosterMapper;
        readonly IPlayerCardCollectionRepository _playerCardCollectionRepository;
        readonly Assets.Scripts.Domain.Repository.IPlayerRepository _playerRepository;
        readonly IPlayerDeckRepository _playerDeckRepository;
        readonly ILastStartedMatchRepository _lastStartedMatchRepository;

        public EndMatchUseCase(ITurboRestClient turboRestClient,
                               PlayerModelMapper playerModelMapper,
                               Assets.Scripts.Domain.Repository.IUserRepository userRepository,
                               IMapper<PlayerRosterItemResponse[], PlayerRoster> playerRosterMapper,
                               IPlayerCardCollectionRepository playerCardCollectionRepository,
                               Assets.Scripts.Domain.Repository.IPlayerRepository playerRepository, 
                               IPlayerDeckRepository playerDeckRepository, 
                               ILastStartedMatchRepository lastStartedMatchRepository)
        {
            _turboRestClient = turboRestClient;
            _playerModelMapper = playerModelMapper;
            _userRepository = userRepository;
            _playerRosterMapper = playerRosterMapper;
            _playerCardCollectionRepository = playerCardCollectionRepository;
            _playerRepository = playerRepository;
            _playerDeckRepository = playerDeckRepository;
            _lastStartedMatchRepository = lastStartedMatchRepository;
        }

        public UniRx.IObservable<UniRx.Unit> Execute(MatchResult matchResult)
        {
            var user = _userRepository.Get();
            // The user and the match id are read when Execute is called, not when the returned
            // observable is subscribed.
            var endMatchRequest = new EndMatchRequest
            {
                matchResult =  matchResult.ToString(),
                matchId = _lastStartedMatchRepository.GetMatchId()
            };

            return _turboRestClient.EndMatch(user.UserId, user.SessionId, endMatchRequest)
                .Do(UpdatePlayer)
                .Do(UpdateRoster)
                .Do(CleanMatch)
                .Select(_ => UniRx.Unit.Default);
        }

        void CleanMatch(EndMatchResponse obj)
        {
            _lastStartedMatchRepository.Clean();
        }

        private void UpdateRoster(EndMatchResponse response)
        {
            // The collection and the deck both come from a single mapping of
            // playerResponse.roster.
            PlayerRoster playerRoster = _playerRosterMapper.Map(response.playerResponse.roster);
            _playerCardCollectionRepository.Store(playerRoster.Collection);
            _playerDeckRepository.Store(playerRoster.Deck);
        }

        private void UpdatePlayer(EndMatchResponse response)
        {
            // The same playerResponse is mapped twice: here into the player model, and in
            // UpdateRoster into the roster.
            Assets.Scripts.Domain.Model.Player player = _playerModelMapper.Map(response.playerResponse);
            _playerRepository.Store(player);
        }
    }
}
