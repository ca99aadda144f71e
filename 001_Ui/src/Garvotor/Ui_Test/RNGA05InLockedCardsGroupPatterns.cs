/*
 * Holds path patterns for the RNGA05 card inside the cloned LockedCardGroupView of the deck screen
 * as string constants with no behaviour.
 */
using Garvotor.UITester;
using Garvotor.Ui_Test.SubTests;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Garvotor.Ui_Test
{
    public class RNGA05InLockedCardsGroupPatterns
    {
        public const string RNGA05 = "**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/RNGA05";
        /// <summary>
        /// Parts are built from the RNGA05 root at compile time, so changing it moves every part.
        /// </summary>
        public const string BodyCard = RNGA05 + "/BodyCard";
        public const string Frame = RNGA05 + "/FrameCard";
        public const string Avatar = RNGA05 + "/TokenHolder/HolderImage";
        /// <summary>
        /// AlphaToken is the child this pattern treats as the locked-card indicator.
        /// </summary>
        public const string LockedCardIndicator = RNGA05 + "/AlphaToken";
        public const string RarityIndicator = RNGA05 + "/RarityIndicator";
        public const string LockedIcon = RNGA05 + "/Locked";
        public const string LockedText = RNGA05 + "/LockedText";
    }
}
