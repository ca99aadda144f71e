/*
 * Starts a match as soon as the searching screen attaches, and sends the player to one of three
 * screens depending on the outcome. On success, which is held back until the minimum duration has
 * passed, the view goes to gameplay. A failure is logged and then classified: a client exception
 * with status 400 or 403 sends the player to the splash screen. Any other error refunds one unit
 * of energy and returns to the main screen.
 */
using System;
using Assets.Scripts.Data.Exception;
using Assets.Scripts.Domain.Repository;
using Assets.Scripts.Ui.Base;
using Data;
using Domain.UseCase;
using Garvotor.Logger;
using Extensions;
using UniRx;

namespace Assets.Scripts.Ui.Screens.SearchingOpponent
{
    public class SearchingOpponentPresenter : BasePresenter<ISearchingOpponentView>, ISearchingOpponentActions
    {
        /// <summary>
        /// The search screen stays up at least this long, even when the match starts sooner.
        /// </summary>
        private const float MinimumDurationInSeconds = 2.5f;
        private const long BadRequest = 400;
        private const long Forbidden = 403;

        private readonly PlayerEnergyRepository _playerEnergyRepository;
        private readonly IStartMatchUseCase _startMatchUseCase;
        private readonly IUserRepository _userRepository;
        private IDisposable _fetchBotDisposable;

        public SearchingOpponentPresenter(IStartMatchUseCase startMatchUseCase, 
            IUserRepository userRepository,
            PlayerEnergyRepository playerEnergyRepository)
        {
            _startMatchUseCase = startMatchUseCase;
            _userRepository = userRepository;
            _playerEnergyRepository = playerEnergyRepository;
        }

        public void AttachView(ISearchingOpponentView view)
        {
            base.AttachView(view);

            // Because the match is started here, it begins on attach; there is no separate start
            // call.
            _startMatchUseCase.Execute()
                .WithMinimumDuration(TimeSpan.FromSeconds(MinimumDurationInSeconds))
                .Subscribe(_ => GetView().GoToGameplayScreen(), OnError);
        }

        private void OnError(Exception exception)
        {
            DLog.Exception(exception);
            
            if (ShouldRestart(exception))
            {
                GetView().GoToSplashScreen();
            }
            else
            {
                GiveBackEnergyToPlayer();
                GetView().GoToMainScreen();
            }
        }

        private void GiveBackEnergyToPlayer()
        {
            // Refunds exactly one unit of energy, and only on failures that do not lead to the
            // splash screen.
            _playerEnergyRepository.GrantEnergy(1);
        }

        private bool ShouldRestart(Exception exception)
        {
            // This is an exact type comparison, so subclasses of ClientApplicationException are
            // never treated as restart cases and take the refund path instead.
            if (exception.GetType() != typeof(ClientApplicationException))
            {
                return false;
            }

            var clientApplicationException = (ClientApplicationException) exception;
            var statusCode = clientApplicationException.StatusCode;

            return statusCode == Forbidden || statusCode == BadRequest;
        }
    }
}
