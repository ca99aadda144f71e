/*
 * Declares the main screen view: world background, the current level and next unit, the unlock
 * card popup, the play button and the transition to battle, out-of-energy and no-more-levels
 * popups, mission and social event progress, and the active boost indicator and tooltip.
 */
using Domain.Service;
using Ui.Base;
using UniRx;

namespace Ui.Screens.Main
{
    public interface IMainView : Assets.Scripts.Ui.Base.BaseViewContract
    {
        void GoToPolicyAndServiceScreen();
        void SetWorldBackground(string path);
        void SetLevel(int level);
        void SetNextUnit(string unitCode, int level);
        void ShowUnlockCardPopUp(string unitToUnlockCode, string levelConfigurationPowerUpToUnlockCode
            , int attackDamage, System.Collections.Generic.List<string> categories);
        void HideNextUnit();
        /// <summary>
        /// RefreshCurrentLevel receives both the previous and the new level, so the view can show
        /// the change between them.
        /// </summary>
        void RefreshCurrentLevel(int previousLevel, int getLevel);
        void TransitionToBattle();
        void DisablePlayButton();
        void ShowOutOfEnergyPopUp();
        void ShowNoMoreLevelsPopUp();
        void ShowMissionProgress();
        void HideMissionProgress();
        void ShowActiveGameplayBoostsIndicator(bool show);
        void ShowActiveGameplayBoostToolTip();
        void ShowSocialEventProgress();
    }
}
