/*
 * Card stats view contract: it sets name, cost, level, description, rarity, range and progress,
 * shows upgrade controls and passes a level-up result on to its own screen.
 */
using Assets.Scripts.Domain.Model;
using Assets.Scripts.Ui.Base;
using Domain.Model;

namespace Ui.Screens.StatsScreen
{
    public interface IStatView : BaseViewContract
    {
        void GoToLevelUpScreen(CardLevelUpResult info);
        void SetName(string name);
        void SetCost(int cost);
        void SetLevel(int level);
        void SetDescription(string unitCode);
        /// <summary>
        /// Progress is a value out of a total, for example 4 of 10, plus whether the card can still
        /// be upgraded.
        /// </summary>
        void SetProgress(int value, int total, bool isUpgradable);
        void SetBonusXP(int value);
        void SetUpgradeCost(int cost);
        void SetUniTypeDescription(int index);
        /// <summary>
        /// The parameter is named index but takes a RarityType value.
        /// </summary>
        void SetUnitRarity(RarityType index);
        void SetAddButtonVisibility(bool enabled);
        void SetUnitTargetDescription(int index);
        void SetUnitRangeDescription(float range);
        void LoadPreviewModel(string name);
        /// <summary>
        /// canUpgrade and isUpgradeable are separate flags, so the view can tell an upgradeable
        /// card that cannot upgrade yet apart from one that is not upgradeable at all.
        /// </summary>
        void ShowUpgradeButton(bool canUpgrade,bool isUpgradeable);
        void SetUpgradeButtonEnabled(bool enable);
        void RefreshTopBarView();
    }
}
