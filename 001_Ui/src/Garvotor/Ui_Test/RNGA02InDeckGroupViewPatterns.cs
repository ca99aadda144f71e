/*
 * Holds path patterns for the RNGA02 card in the deck screen's DeckGroupView as string constants
 * with no behaviour. Each part repeats the full path from DeckScreen(Clone) with a wildcard where
 * the root names GridDeck, and the last pattern targets a separate stats screen object.
 */
using Garvotor.UITester;
using Garvotor.Ui_Test.SubTests;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Garvotor.Ui_Test
{
    public class RNGA02InDeckGroupViewPatterns
    {
        /// <summary>
        /// Part patterns do not build on this constant, so each needs editing on its own.
        /// </summary>
        public const string RNGA02 = "**/DeckScreen(Clone)/**/DeckGroupView/GridDeck/RNGA02";
        public const string BodyCard = "**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA02/BodyCard";
        public const string TopRarityIndicator = "**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA02/CardTopRarityIndicator";
        public const string CardAvatar = "**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA02/TokenHolder/HolderImage";
        public const string RarityIndicator = "**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA02/RarityIndicator";
        public const string CardGem = "**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA02/CardGem";
        public const string CardGemCost = "**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA02/GemCost";
        public const string ExpBar = "**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA02/ExpBar";
        public const string CardLevel = "**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA02/LvlCard";
        /// <summary>
        /// The ** before each button name allows any nesting depth below the card.
        /// </summary>
        public const string InfoButton = "**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA02/**/btnInfo";
        public const string UpgradeButton = "**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA02/**/btnUpgrade";
        /// <summary>
        /// Matches the stats screen clone suffixed with RNGA02.
        /// </summary>
        public const string RNGA02UnitDetailScreen = "**/UnitStatsScreen(Clone)_RNGA02";
    }
}
