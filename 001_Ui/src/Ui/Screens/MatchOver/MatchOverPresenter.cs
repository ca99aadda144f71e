/*
 * Fills the match-over view from a match result: it first shows the level just played, then
 * branches on win, lose or draw. A win plays confetti, sets the win image and text, shows the win
 * state, passes the level's boss-code count as the enemy amount and adds one to games won. A loss
 * sets the lose image and text, shows the loss, starts a delayed move to the roulette screen and
 * adds one to games lost. A draw only shows the draw state. GoToRouletteScreen moves to the
 * roulette screen at once.
 */
using Assets.Scripts.Data.Log.Amplitude;
using Assets.Scripts.Domain.Model;
using Assets.Scripts.Domain.Repository;
using Assets.Scripts.Ui.Base;
using Domain.Repository;
using Game.Setup;

namespace Ui.Screens.MatchOver
{
    public class MatchOverPresenter : BasePresenter<IMatchOverView>
    {
        private readonly IEventLogger _eventLogger;
        private readonly IPlayerRepository _playerRepository;
        private readonly ILevelDefinitionRepository _levelDefinitionRepository;
        private readonly ISelectedLevelRepository _selectedLevelRepository;

        public MatchOverPresenter(IEventLogger eventLogger, IPlayerRepository playerRepository,
            ILevelDefinitionRepository levelDefinitionRepository, ISelectedLevelRepository selectedLevelRepository)
        {
            _eventLogger = eventLogger;
            _playerRepository = playerRepository;
            _levelDefinitionRepository = levelDefinitionRepository;
            _selectedLevelRepository = selectedLevelRepository;
        }

        public void SetMatchOverInfo(MatchResult matchResult)
        {
            ShowMatchResult(matchResult);
        }

        private void ShowMatchResult(MatchResult matchResult)
        {

            var level = _selectedLevelRepository.GetLevel();
            // The selected level must have a definition, since Value is read without a check; the
            // same definition supplies the boss count for a win.
            var level_ = _levelDefinitionRepository.Get(level);
            GetView().SetPlayedLevel(level_.Value.Level);
            var player = _playerRepository.Get();

            switch (matchResult)
            {
                case MatchResult.Win:
                    ShowConfettiAnimation();

                    ShowImageWhenWin();
                    ShowTextWhenWin();
                    WhenPlayerWin();
                    ShowEnemyAmount(level_.Value.BossCodes.Length);
                    break;
                case MatchResult.Lose:
                    ShowImageWhenLose();
                    ShowTextWhenLose();
                    WhenPlayerLose();
                    break;
                case MatchResult.Draw:
                    WhenPlayerDraw();
                    break;
            }
        }

        private void ShowConfettiAnimation()
        {
            GetView().AnimateConfetti();
        }

        private void ShowImageWhenLose()
        {
            GetView().SetImageWhenLose();
        }

        private void ShowImageWhenWin()
        {
            GetView().SetImageWhenWin();
        }

        private void ShowTextWhenWin()
        {
            GetView().SetTextWhenWin();
        }

        private void ShowTextWhenLose()
        {
            GetView().SetTextWhenLose();
        }

        private void ShowEnemyAmount(int boosAmount)
        {
            GetView().SetEnemyAmount(boosAmount);
        }

        private void WhenPlayerDraw()
        {
            GetView().ShowDraw();
        }

        private void WhenPlayerLose()
        {
            GetView().ShowLose();
            GetView().MakeTransitionToRouletteScreenWithDelay();
            // Adds 1 to a running user property instead of setting it, so repeated losses
            // accumulate.
            _eventLogger.LogAddUserProperty(UserPropertyName.GamesLost, 1);
        }

        private void WhenPlayerWin()
        {
            GetView().ShowWin();
            _eventLogger.LogAddUserProperty(UserPropertyName.GamesWon, 1);
        }

        public void GoToRouletteScreen()
        {
            // An immediate transition, unlike the delayed one that a loss starts on its own.
            GetView().MakeTransitionToRouletteScreen();
        }
    }
}
