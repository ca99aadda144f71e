/*
 * Holds path patterns for the MELA09 card in the ToBeDiscoveredGroupView card group as string
 * constants with no behaviour.
 */
using Garvotor.UITester;
using Garvotor.Ui_Test.SubTests;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Garvotor.Ui_Test
{
    public class MELA09InToBeDiscoveredGroupPatterns
    {
        public const string MELA09 = "**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/CardGroup/MELA09";
        /// <summary>
        /// Parts are built from the root by compile-time concatenation, so they all follow any
        /// change to MELA09.
        /// </summary>
        public const string BodyCard = MELA09 + "/BodyCard";
        public const string TopRarityIndicator = MELA09 + "/BodyTopCard";
        public const string Avatar = MELA09 + "/TokenHolder/HolderImage";
        public const string ToBeDiscoveredIndicator = MELA09 + "/AlphaToken";
        public const string RarityIndicatorFrame = MELA09 + "/RarityIndicator";
        public const string ExpBar = MELA09 + "/ExpBar/Background";
    }
}
