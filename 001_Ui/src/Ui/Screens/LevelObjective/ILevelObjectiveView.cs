/*
 * Declares the pre-level objective dialog: the level explanation with enemy count and level
 * number, a portrait, an intro sound, show and hide calls for three automatic boosts with their
 * remaining times, and mission progress and assets.
 */
namespace Ui.Screens.LevelObjective
{
    using System;
    using Assets.Scripts.Ui.Base;
    using Garvotor.Mission.Presentation;
    using Mission.Domain;

    public interface ILevelObjectiveView : BaseViewContract
    {
        void CloseDialog();
        void ShowLevelExplanationMessage(int enemyCount, int levelNumber);
        void SetPortraitImage(string imagePath);
        void PlayIntroAnimationSound();
        void ShowAutoBombBoost();
        void HideAutoBombBoost();
        void ShowAutoExtraTimeBoost();
        void HideAutoExtraTimeBoost();
        void ShowAutoSecondChanceBoost();
        void HideAutoSecondChance();
        /// <summary>
        /// Remaining boost times are passed as TimeSpan values, and each of the three boosts has
        /// its own setter alongside its show and hide calls.
        /// </summary>
        void SetAutoBombRemainingTime(TimeSpan remainingTime);
        void SetAutoExtraTimeRemainingTime(TimeSpan remainingTime);
        void SetAutoSecondChanceRemainingTime(TimeSpan remainingTime);
        void ShowMissionProgress(MissionProgress progress);
        void ShowMissionAsset(IMissionAssets missionAssets);
        void HideMissionProgress();
    }
}
