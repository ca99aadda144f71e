/*
 * Declares the view steps of the battle tutorial: showing or hiding the message for each step,
 * highlighting or disabling the hand, showing the card pointer and dome highlight, toggling the
 * energy fill effect, and controlling the input blocking.
 */
namespace Ui.Screens.BattleTutorial
{
    using Assets.Scripts.Ui.Base;

    public interface IBattleTutorialView : BaseViewContract
    {
        void HideTutorialMessage();
        void ShowWelcomeMessage();
        void ShowDomeMessage();
        void ShowDragCardMessage();
        void ShowUnitCostMessage();
        void ShowAnswerQuestionMessage();
        void ShowQuestion(bool show);
        void UnblockAllInput();
        void HighlightHandView();
        void DisableHandView();
        void ShowCardPointer(bool show);
        void ShowDomeHighlight(bool show);
        void HideHighlights();
        void HideEnergyFillEffect();
        void ShowEnergyFillEffect();
        void EnableBackgroundInputCatcher();
    }
}
