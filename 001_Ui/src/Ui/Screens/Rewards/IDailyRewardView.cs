/*
 * View contract for daily rewards: a countdown in whole seconds, a ready state, a waiting message,
 * the granted boost with its duration and effect, and an error pop-up.
 */
using Assets.Scripts.Ui.Base;
using System;

namespace Ui.Screens.Rewards
{
    public interface IDailyRewardView : BaseViewContract
    {
        void ShowTimerWidget(int secondsToOpen);
        void ShowRewardWhenIsReady();
        void ShowNeedOfTime();
        void ShowRewardPopup(TimeSpan boostDuration, Boost.BoostEffect boostEffect);
        void ShowOnErrorPopup();
    }
}
