/*
 * Holds path patterns for the MELA06 card in the ToBeDiscoveredGroupView card group as string
 * constants with no behaviour.
 */
using Garvotor.UITester;
using Garvotor.Ui_Test.SubTests;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Garvotor.Ui_Test
{
    public class MELA06InToBeDiscoveredGroupPatterns
    {
        public const string MELA06 = "**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/CardGroup/MELA06";
        /// <summary>
        /// Parts are built from the MELA06 root by constant concatenation, so editing the root
        /// updates every part.
        /// </summary>
        public const string BodyCard = MELA06 + "/BodyCard";
        public const string TopRarityIndicator = MELA06 + "/BodyTopCard";
        public const string Avatar = MELA06 + "/TokenHolder/HolderImage";
        public const string ToBeDiscoveredIndicator = MELA06 + "/AlphaToken";
        public const string RarityIndicatorFrame = MELA06 + "/RarityIndicator";
        public const string ExpBar = MELA06 + "/ExpBar/Background";
    }
}
