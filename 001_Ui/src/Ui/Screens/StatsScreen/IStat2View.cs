/*
 * View contract for a card's stats and upgrade screen. It receives the card's name, level, upgrade
 * cost, copy progress and preview model. It toggles the upgrade, add, progress, ready and
 * max-level states, and drives the level-up display, the upgrade sound and the close button.
 */
using Assets.Scripts.Ui.Base;

namespace Ui.Screens.StatsScreen
{
    public interface IStat2View : BaseViewContract
    {
        void SetName(string definitionCode);
        void SetLevel(int modelCurrentLevel);
        void SetUpgradeCost(int modelCoinsRequiredForNextLevel);
        void LoadPreviewModel(string definitionCode);
        void ShowUpgradeButton(bool enabled);
        void SetAddButtonVisibility(bool enabled);
        void SetUpgradeButtonInteractable(bool enabled);
        void ShowNotEnoughCoinsModalText();
        /// <summary>
        /// Progress is given as current copies against the copies needed for the next level, for
        /// example 3 of 10.
        /// </summary>
        void SetProgress(int modelCurrentCopies, int modelCopiesRequiredForNextLevel);
        void ShowProgress(bool enabled);
        void ShowProgressReady(bool enabled);
        void ShowMaxLevel(bool enabled);
        void UpdateStats(string cardCode, int cardLevel);
        void InitializeStats(string cardCode, int level);
        void RefreshTopBarView();
        /// <summary>
        /// ShowCardLevelUp and HideCardLevelUp form a pair, as do PlayUpgradeSound and
        /// StopUpgradeSound, so a caller that starts one should also end it.
        /// </summary>
        void ShowCardLevelUp();
        void HideCardLevelUp();
        void ResetChampionPosition();
        void HideCardToLevelUpHand();
        void PlayUpgradeSound();
        void StopUpgradeSound();
        void ShowLevelTip(string cardCode, int level);
        void SetCloseButtonInteractable(bool interactable);
    }
}
