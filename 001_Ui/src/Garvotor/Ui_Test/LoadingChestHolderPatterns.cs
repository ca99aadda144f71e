/*
 * Holds path patterns for the loading chest holder and its central button, chest image and
 * progress bars as string constants with no behaviour. Only the holder pattern is anchored under a
 * Chest object; the part patterns start at any LoadingChestHolder in the scene.
 */
using Garvotor.UITester;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Garvotor.Ui_Test
{
    public class LoadingChestHolderPatterns
    {

        public const string LoadingNewChest = "**/Chest/LoadingChestHolder";
        public const string ChestHolderButtonTop = "**/LoadingChestHolder/*/CentralButton/CentralButtonTop";
        public const string ChestHolderButtonBody = "**/LoadingChestHolder/*/CentralButton/CentralButtonBody";
        public const string ChestHolderButtonFrame = "**/LoadingChestHolder/*/CentralButton/CentralButtonFrame";
        public const string ChestHolderButtonIcon = "**/LoadingChestHolder/*/CentralButton/CentralButtonIconReady";
        public const string ChestHolderText = "**/LoadingChestHolder/*/CentralButton/ChestText";
        /// <summary>
        /// VictoryBar may be found at any depth under the holder.
        /// </summary>
        public const string ProgressBar = "**/LoadingChestHolder/**/VictoryBar";
        /// <summary>
        /// Unlike the VictoryBar patterns, this fill is a fixed ProgressBar/ChestBarFill path
        /// directly under the holder.
        /// </summary>
        public const string ChestBarFill = "**/LoadingChestHolder/ProgressBar/ChestBarFill";
        public const string ProgressBarText = "**/LoadingChestHolder/*/CentralButton/BarText";
        public const string ChestImage = "**/LoadingChestHolder/*/ChestOnHolder/ChestOffImg";
        /// <summary>
        /// Both victory bar parts are direct children of VictoryBar, wherever that bar sits.
        /// </summary>
        public const string ProgressVictoryBarBackground = "**/LoadingChestHolder/**/VictoryBar/Background";
        public const string ProgressVictoryBarFill = "**/LoadingChestHolder/**/VictoryBar/Fill";
    }
}
