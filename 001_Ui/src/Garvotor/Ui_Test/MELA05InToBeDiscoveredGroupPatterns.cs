/*
 * Holds path patterns for the MELA05 card in the deck screen's ToBeDiscoveredGroupView as string
 * constants with no behaviour.
 */
using Garvotor.UITester;
using Garvotor.Ui_Test.SubTests;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Garvotor.Ui_Test
{
    public class MELA05InToBeDiscoveredGroupPatterns
    {
        public const string MELA05 = "**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/CardGroup/MELA05";
        /// <summary>
        /// Every part is the root constant plus a child path, joined at compile time, so changing
        /// MELA05 moves them all.
        /// </summary>
        public const string BodyCard = MELA05 + "/BodyCard";
        /// <summary>
        /// Here the top rarity part is a child named BodyTopCard.
        /// </summary>
        public const string TopRarityIndicator = MELA05 + "/BodyTopCard";
        public const string Avatar = MELA05 + "/TokenHolder/HolderImage";
        /// <summary>
        /// AlphaToken is the child this pattern treats as the to-be-discovered indicator.
        /// </summary>
        public const string ToBeDiscoveredIndicator = MELA05 + "/AlphaToken";
        public const string RarityIndicatorFrame = MELA05 + "/RarityIndicator";
        /// <summary>
        /// ExpBar targets the bar's Background child, not the bar itself.
        /// </summary>
        public const string ExpBar = MELA05 + "/ExpBar/Background";
    }
}
