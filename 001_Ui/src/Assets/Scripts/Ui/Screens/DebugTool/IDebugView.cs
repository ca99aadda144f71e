/*
 * Debug tool view contract: sets URL text, toggle states and version, updates FPS text, hides the
 * close button and opens the splash screen.
 */
using Assets.Scripts.Ui.Base;

namespace Assets.Scripts.Ui.Screens.DebugTool
{
    public interface IDebugView : BaseViewContract
    {
        void SetUrlDisplayerText(string text);
        void SetToggleShowCorrectAnswerValue(bool isEnabled);
        void SetToggleDisableSplashDelay(bool isEnabled);
        void SetVersion(string version);
        void UpdateFpsText();
        void HideCloseButton();
        void GoToSplashScreen();
    }
}
