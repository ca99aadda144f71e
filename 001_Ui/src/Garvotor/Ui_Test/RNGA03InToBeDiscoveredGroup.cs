/*
 * Holds path patterns for the RNGA03 card in the ToBeDiscoveredGroupView card group as string
 * constants with no behaviour.
 */
using Garvotor.UITester;
using Garvotor.Ui_Test.SubTests;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Garvotor.Ui_Test
{
    public class RNGA03InToBeDiscoveredGroup
    {
        public const string RNGA03 = "**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/CardGroup/RNGA03";
        /// <summary>
        /// Parts are the root plus a child path, joined at compile time, so editing RNGA03 moves
        /// all of them.
        /// </summary>
        public const string BodyCard = RNGA03 + "/BodyCard";
        public const string TopRarityIndicator = RNGA03 + "/BodyTopCard";
        public const string Avatar = RNGA03 + "/TokenHolder/HolderImage";
        public const string ToBeDiscoveredIndicator = RNGA03 + "/AlphaToken";
        public const string RarityIndicatorFrame = RNGA03 + "/RarityIndicator";
        public const string ExpBar = RNGA03 + "/ExpBar/Background";
    }
}
