/*
 * Tutorial state queries: whether the tutorial is finished, whether play is allowed, whether each
 * hint or message should show, the current step and the step count, and the viewed state of hints.
 */
namespace Garvotor.Tutorial
{
    public enum TutorialHint
    {
        MainDeckMenu
    }

    public interface ITutorialManager
    {
        bool HasFinishedTutorial();
        bool CanPlay();
        bool ShouldShowFirstVictoryHint();
        bool ShouldShowFirstRealVictoryHint();
        bool ShowDefeatHint();
        bool ShowNewUserLevelHint();
        bool ShowNewChestHint();
        bool ShowNewChampionsHint();
        bool ShouldShowCardToLevelUpHint();
        bool ShouldShowTrainButtonHand();
        bool ShowCardLeveledUpHint();
        bool ShouldShowTutorialFinishedMessage();
        bool IsInFirstTutorialStep();
        int GetTutorialStep();
        int GetTutorialSteps();

        /// <summary>
        /// Hints are keyed by TutorialHint, which has a single value, MainDeckMenu.
        /// </summary>
        bool HintIsAvailable(TutorialHint hint);
        void MarkHintAsViewed(TutorialHint hint);

        bool ShowPolicyAndServiceScreen();
    }

}
