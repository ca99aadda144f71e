/*
 * Holds path patterns for the RNGA01 card in the deck screen's DeckGroupView as string constants
 * with no behaviour. The RNGA01 tests spell these same paths out as literals, so a hierarchy
 * change has to be made in both places.
 */
using Garvotor.UITester;
using Garvotor.Ui_Test.SubTests;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Garvotor.Ui_Test
{
    public class RNGA01InDeckGroupViewPatterns
    {
        /// <summary>
        /// Only the root pins GridDeck; the parts accept any single segment there.
        /// </summary>
        public const string RNGA01 = "**/DeckScreen(Clone)/**/DeckGroupView/GridDeck/RNGA01";
        public const string BodyCard = "**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA01/BodyCard";
        public const string TopRarityIndicator = "**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA01/CardTopRarityIndicator";
        public const string CardAvatar = "**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA01/TokenHolder/HolderImage";
        public const string RarityIndicator = "**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA01/RarityIndicator";
        public const string CardGem = "**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA01/CardGem";
        public const string CardGemCost = "**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA01/GemCost";
        public const string ExpBar = "**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA01/ExpBar";
        public const string CardLevel = "**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA01/LvlCard";
        /// <summary>
        /// Buttons may sit at any depth under the card.
        /// </summary>
        public const string InfoButton = "**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA01/**/btnInfo";
        public const string UpgradeButton = "**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA01/**/btnUpgrade";
        /// <summary>
        /// Matches the stats screen clone suffixed with RNGA01.
        /// </summary>
        public const string RNGA01UnitDetailScreen = "**/UnitStatsScreen(Clone)_RNGA01";
    }
}
