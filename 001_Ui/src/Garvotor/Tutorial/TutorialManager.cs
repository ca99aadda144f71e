/*
 * Answers the UI's tutorial and hint questions, mostly with fixed values. These treat the tutorial
 * as finished, allow play, and among the hint checks show only the new-champions hint. Only
 * IsInFirstTutorialStep and ShowPolicyAndServiceScreen read stored data, from the player and user
 * repositories.
 */
using Assets.Scripts.Domain.Repository;

namespace Garvotor.Tutorial
{
    public class TutorialManager : ITutorialManager
    {
        private readonly IPlayerRepository _playerRepository;
        private readonly IUserRepository _userRepository;


        public TutorialManager(IPlayerRepository playerRepository, IUserRepository userRepository)
        {
            _playerRepository = playerRepository;
            _userRepository = userRepository;
        }

        public bool HasFinishedTutorial()
        {
            return true;
        }

        public bool CanPlay()
        {
            return true;
        }

        public bool ShouldShowFirstVictoryHint()
        {
            return false;
        }

        public bool ShouldShowFirstRealVictoryHint()
        {
            return false;
        }

        public bool ShowDefeatHint()
        {
            return false;
        }

        public bool ShowNewUserLevelHint()
        {
            return false;
        }

        public bool ShowNewChestHint()
        {
            return false;
        }

        public bool ShowNewChampionsHint()
        {
            return true;
        }

        public bool ShouldShowCardToLevelUpHint()
        {
            return false;
        }

        public bool ShouldShowTrainButtonHand()
        {
            return false;
        }

        private bool PlayerHasCrowns()
        {
            return _playerRepository.Get().PlayerCrown.QuantityCrowns > 0;
        }

        public bool ShowCardLeveledUpHint()
        {
            return false;
        }

        public bool ShouldShowTutorialFinishedMessage()
        {
            return false;
        }

        public bool IsInFirstTutorialStep()
        {
            // The first step lasts while the stored profile has zero match wins.
            return _playerRepository.Get().PlayerProfile.MatchWin == 0;
        }

        public int GetTutorialStep()
        {
            // Both step queries return -1 regardless of progress.
            return -1;
        }

        public int GetTutorialSteps()
        {
            return -1;
        }

        public bool HintIsAvailable(TutorialHint hint)
        {
            // Marking a hint viewed stores nothing, so every hint stays available.
            return true;
        }

        public void MarkHintAsViewed(TutorialHint hint)
        {
        }

        public bool ShowPolicyAndServiceScreen()
        {
            // The policy screen keeps showing until the stored user has a username.
            return _userRepository.Get().HasUsername() == false;
        }
    }
}
