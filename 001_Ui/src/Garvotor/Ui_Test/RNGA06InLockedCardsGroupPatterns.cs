/*
 * Holds path patterns for the RNGA06 card inside the cloned LockedCardGroupView of the deck screen
 * as string constants with no behaviour.
 */
using Garvotor.UITester;
using Garvotor.Ui_Test.SubTests;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Garvotor.Ui_Test
{
    public class RNGA06InLockedCardsGroupPatterns
    {
        public const string RNGA06 = "**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/RNGA06";
        /// <summary>
        /// Every part is the RNGA06 root plus a child path, so editing the root updates them all.
        /// </summary>
        public const string BodyCard = RNGA06 + "/BodyCard";
        public const string Frame = RNGA06 + "/FrameCard";
        public const string Avatar = RNGA06 + "/TokenHolder/HolderImage";
        public const string LockedCardIndicator = RNGA06 + "/AlphaToken";
        public const string RarityIndicator = RNGA06 + "/RarityIndicator";
        /// <summary>
        /// Locked and LockedText are separate children, so the icon and its text are checked apart.
        /// </summary>
        public const string LockedIcon = RNGA06 + "/Locked";
        public const string LockedText = RNGA06 + "/LockedText";
    }
}
