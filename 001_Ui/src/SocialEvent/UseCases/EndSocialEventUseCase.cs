using Assets.Scripts.Data.Log.Amplitude;
using Domain.Repository;
using Domain.UseCase;
using SocialEvent.Service;
using UniRx;

namespace SocialEvent.UseCases
{
    /// <summary>
    /// Ends the stored event: the winning team's players earn the event's coin reward. Once the
    /// coins are earned the event's progress is cleared; the player stays marked as having had
    /// an event, so none starts again. With no stored event it completes without a result.
    /// </summary>
    public class EndSocialEventUseCase
    {
        private readonly ISocialEventProgressRepository _socialEventProgressRepository;
        private readonly ModifyCoinsUseCase _modifyCoinsUseCase;
        private readonly IGameSettingsRepository _gameSettingsRepository;

        public EndSocialEventUseCase(ISocialEventProgressRepository socialEventProgressRepository,
            IEventLogger eventLogger, ModifyCoinsUseCase modifyCoinsUseCase,
            IGameSettingsRepository gameSettingsRepository)
        {
            _socialEventProgressRepository = socialEventProgressRepository;
            _modifyCoinsUseCase = modifyCoinsUseCase;
            _gameSettingsRepository = gameSettingsRepository;
        }

        public IObservable<EndSocialEventResult> Execute()
        {
            var playerTeam = _socialEventProgressRepository.GetPlayerTeam();
            var progresses = _socialEventProgressRepository.GetProgresses();
            if (!playerTeam.HasValue() || !progresses.HasValue())
            {
                return Observable.Empty<EndSocialEventResult>();
            }

            var result = new EndSocialEventResult(playerTeam.Value, progresses.Value,
                _socialEventProgressRepository.GetPlayerProgress().ValueOrDefault(0),
                _gameSettingsRepository.Get().SocialEventCoinReward);
            var granted = result.Reward > 0
                ? _modifyCoinsUseCase.EarnCoins(result.Reward).Select(_ => result)
                : Observable.Return(result);
            return granted.Do(_ => ClearEvent());
        }

        private void ClearEvent()
        {
            _socialEventProgressRepository.Clear();
            _socialEventProgressRepository.StoreSocialEventTriggered();
        }
    }
}
