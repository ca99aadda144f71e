/*
 * Social event widget: shows a timer from an optional seconds value, or hides.
 */
using Assets.Scripts.Ui.Base;
using Utils;

namespace Assets.Scripts.Ui.Screens.SocialEvent
{
    public interface ISocialEventProgressView : BaseViewContract
    {
        void ShowTimerWidget(Maybe<int> secondsToOpen);
        void HideView();
    }
}
