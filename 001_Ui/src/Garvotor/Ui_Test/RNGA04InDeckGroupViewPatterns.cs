/*
 * Holds path patterns for the RNGA04 card in the deck screen's DeckGroupView as string constants
 * with no behaviour. The root pattern names GridDeck while the parts use a wildcard there, and the
 * final pattern targets the card's own stats screen.
 */
using Garvotor.UITester;
using Garvotor.Ui_Test.SubTests;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Garvotor.Ui_Test
{
    public class RNGA04InDeckGroupViewPatterns
    {
        /// <summary>
        /// Each part below repeats the full path instead of building on this constant.
        /// </summary>
        public const string RNGA04 = "**/DeckScreen(Clone)/**/DeckGroupView/GridDeck/RNGA04";
        public const string BodyCard = "**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA04/BodyCard";
        public const string TopRarityIndicator = "**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA04/CardTopRarityIndicator";
        public const string CardAvatar = "**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA04/TokenHolder/HolderImage";
        public const string RarityIndicator = "**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA04/RarityIndicator";
        public const string CardGem = "**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA04/CardGem";
        public const string CardGemCost = "**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA04/GemCost";
        public const string ExpBar = "**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA04/ExpBar";
        public const string CardLevel = "**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA04/LvlCard";
        /// <summary>
        /// The ** matches the buttons at any depth under the card.
        /// </summary>
        public const string InfoButton = "**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA04/**/btnInfo";
        public const string UpgradeButton = "**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA04/**/btnUpgrade";
        /// <summary>
        /// Matches the stats screen clone suffixed with RNGA04.
        /// </summary>
        public const string RNGA04UnitDetailScreen = "**/UnitStatsScreen(Clone)_RNGA04";
    }
}
