/*
 * Buys energy through the REST client for the current user and session. When the response arrives,
 * it writes the returned soft-currency balance into the player profile and logs that balance as a
 * user property. Callers only learn that the purchase completed, because the result is mapped to
 * Unit.
 */
using Assets.Scripts.Data.Client;
using Assets.Scripts.Data.Log.Amplitude;
using Data.Model.Responses;
using Domain.Model;
using Assets.Scripts.Domain.Repository;
using UniRx;

namespace Domain.UseCase
{
    public class PurchaseEnergyUseCase
    {
        private readonly ITurboRestClient _turboRestClient;
        private readonly IUserRepository _userRepository;
        private readonly IPlayerRepository _playerRepository;
        private readonly IEventLogger _eventLogger;

        public PurchaseEnergyUseCase(ITurboRestClient turboRestClient, IUserRepository userRepository, IPlayerRepository playerRepository, IEventLogger eventLogger)
        {
            _turboRestClient = turboRestClient;
            _userRepository = userRepository;
            _playerRepository = playerRepository;
            _eventLogger = eventLogger;
        }

        public IObservable<Unit> Execute()
        {
            // The user repository is read twice, once for each id.
            var userId = _userRepository.Get().UserId;
            var sessionId = _userRepository.Get().SessionId;

            return _turboRestClient
                .PurchaseEnergy(userId, sessionId)
                .Do(UpdatePlayerCoins)
                .Select(_ => Unit.Default);
        }

        /// <summary>
        /// Runs as a side effect on each response, before the caller's subscriber sees it. The coin
        /// count is set to the server's balance rather than adjusted locally.
        /// </summary>
        private void UpdatePlayerCoins(PurchaseEnergyResponse response)
        {
            var coinsBalance = response.wallet.softCurrency;
            var playerProfile = _playerRepository.Get().PlayerProfile;
            playerProfile.SetCoins(coinsBalance);
        
            LogUserCoinsBalance(coinsBalance);
        }

        private void LogUserCoinsBalance(int coinsBalance)
        {
            _eventLogger.LogUserProperty(UserPropertyName.CoinsBalance, coinsBalance.ToString());
        }
    }
}
