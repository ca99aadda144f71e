/*
 * Changes the player's coin balance on the server and copies the returned balance into local
 * state. Spending and earning both go through ModifyCoins. It sends the user id, session id and
 * amount, writes the server's resulting balance to the stored player profile, and logs that
 * balance as a user property.
 */
using Data.Model.Responses;
using UniRx;
using Garvotor.Logger;
using Assets.Scripts.Data.Client;
using Assets.Scripts.Domain.Model;
using Assets.Scripts.Data.Log.Amplitude;
using Assets.Scripts.Domain.Repository;

namespace Domain.UseCase
{
    public class ModifyCoinsUseCase : IModifyCoinsUseCase
    {
        readonly ITurboRestClient _restClient;
        readonly IUserRepository _userRepository;
        readonly IPlayerRepository _playerRepository;
        readonly IEventLogger _eventLogger;

        public ModifyCoinsUseCase(ITurboRestClient restClient, IUserRepository userRepository, IPlayerRepository playerRepository, IEventLogger eventLogger)
        {
            _restClient = restClient;
            _userRepository = userRepository;
            _playerRepository = playerRepository;
            _eventLogger = eventLogger;
        }

        public void SpendCoins(int coins)
        {
            // Spending subscribes here and returns nothing: success logs the amount spent and
            // errors go to DLog.Exception. EarnCoins, by contrast, leaves subscribing to the
            // caller.
            ModifyCoins(_restClient.SpendCoins, coins).Subscribe(_ => { DLog.Info(string.Format("Spent {0}", coins)); }, (System.Action<System.Exception>)DLog.Exception);
        }

        public IObservable<int> EarnCoins(int coins)
        {
            return ModifyCoins(_restClient.EarnCoins, coins);
        }

        private IObservable<int> ModifyCoins(System.Func<string, string, int, IObservable<ModifyCoinsResponse>> modifyingFunction, int coins)
        {
            User user = _userRepository.Get();
            PlayerProfile playerProfile = _playerRepository.Get().PlayerProfile;
            return modifyingFunction
                .Invoke(user.UserId, user.SessionId, coins)
                .Select(response => response.coins)
                .Do(resultingCoins =>
                {
                    // The profile is set to the server's total rather than adjusted by the amount.
                    // For example, spending 50 when the server answers 350 sets the balance to
                    // 350.
                    playerProfile.SetCoins(resultingCoins);
                })
                .Do(LogCoinsBalance);
        }

        void LogCoinsBalance(int resultingCoins)
        {
            _eventLogger.LogUserProperty(UserPropertyName.CoinsBalance, resultingCoins.ToString());
        }
    }
}
