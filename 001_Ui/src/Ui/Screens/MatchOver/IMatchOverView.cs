/*
 * Declares the match-over view: a win, lose or draw display with matching text and images, the
 * played level and enemy count, confetti, and a transition to the roulette screen either
 * immediately or after a delay.
 */
namespace Ui.Screens.MatchOver
{
    using Assets.Scripts.Ui.Base;

    public interface IMatchOverView : BaseViewContract
    {
        void MakeTransitionToRouletteScreen();
        void ShowWin();
        void ShowLose();
        void ShowDraw();
        void SetPlayedLevel(int previousLevel);
        void SetEnemyAmount(int bossAmount);
        void SetTextWhenLose();
        void SetTextWhenWin();
        void SetImageWhenWin();
        void SetImageWhenLose();
        void MakeTransitionToRouletteScreenWithDelay();
        void AnimateConfetti();
    }
}
