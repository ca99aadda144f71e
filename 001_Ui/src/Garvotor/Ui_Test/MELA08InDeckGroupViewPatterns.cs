/*
 * Holds path patterns for the MELA08 card in the deck screen's DeckGroupView as string constants
 * with no behaviour. The part patterns repeat the full path with a wildcard where the root pattern
 * names GridDeck, and the last pattern targets the card's separate stats screen.
 */
using Garvotor.UITester;
using Garvotor.Ui_Test.SubTests;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Garvotor.Ui_Test
{
    public class MELA08InDeckGroupViewPatterns
    {
        /// <summary>
        /// Only the root pins GridDeck; parts take any single segment in its place.
        /// </summary>
        public const string MELA08 = "**/DeckScreen(Clone)/**/DeckGroupView/GridDeck/MELA08";
        public const string BodyCard = "**/DeckScreen(Clone)/**/DeckGroupView/*/MELA08/BodyCard";
        public const string TopRarityIndicator = "**/DeckScreen(Clone)/**/DeckGroupView/*/MELA08/CardTopRarityIndicator";
        public const string CardAvatar = "**/DeckScreen(Clone)/**/DeckGroupView/*/MELA08/TokenHolder/HolderImage";
        public const string RarityIndicator = "**/DeckScreen(Clone)/**/DeckGroupView/*/MELA08/RarityIndicator";
        public const string CardGem = "**/DeckScreen(Clone)/**/DeckGroupView/*/MELA08/CardGem";
        public const string CardGemCost = "**/DeckScreen(Clone)/**/DeckGroupView/*/MELA08/GemCost";
        public const string ExpBar = "**/DeckScreen(Clone)/**/DeckGroupView/*/MELA08/ExpBar";
        public const string CardLevel = "**/DeckScreen(Clone)/**/DeckGroupView/*/MELA08/LvlCard";
        /// <summary>
        /// The ** before btnInfo and btnUpgrade allows any nesting depth under the card.
        /// </summary>
        public const string InfoButton = "**/DeckScreen(Clone)/**/DeckGroupView/*/MELA08/**/btnInfo";
        public const string UpgradeButton = "**/DeckScreen(Clone)/**/DeckGroupView/*/MELA08/**/btnUpgrade";
        /// <summary>
        /// Matches the stats screen clone suffixed with MELA08.
        /// </summary>
        public const string MELA08UnitDetailScreen = "**/UnitStatsScreen(Clone)_MELA08";
    }
}
