/*
 * Holds path patterns for the MELA02 card in the deck screen's DeckGroupView as string constants
 * with no behaviour. The root pattern fixes GridDeck, the part patterns use a wildcard in its
 * place, and the detail screen pattern targets a separate stats screen object.
 */
using Garvotor.UITester;
using Garvotor.Ui_Test.SubTests;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Garvotor.Ui_Test
{
    public class MELA02InDeckGroupViewPatterns
    {
        /// <summary>
        /// Each part below spells out the full path from DeckScreen(Clone) again instead of
        /// building on this constant.
        /// </summary>
        public const string MELA02 = "**/DeckScreen(Clone)/**/DeckGroupView/GridDeck/MELA02";
        public const string BodyCard = "**/DeckScreen(Clone)/**/DeckGroupView/*/MELA02/BodyCard";
        public const string TopRarityIndicator = "**/DeckScreen(Clone)/**/DeckGroupView/*/MELA02/CardTopRarityIndicator";
        public const string CardAvatar = "**/DeckScreen(Clone)/**/DeckGroupView/*/MELA02/TokenHolder/HolderImage";
        public const string RarityIndicator = "**/DeckScreen(Clone)/**/DeckGroupView/*/MELA02/RarityIndicator";
        public const string CardGem = "**/DeckScreen(Clone)/**/DeckGroupView/*/MELA02/CardGem";
        public const string CardGemCost = "**/DeckScreen(Clone)/**/DeckGroupView/*/MELA02/GemCost";
        public const string ExpBar = "**/DeckScreen(Clone)/**/DeckGroupView/*/MELA02/ExpBar";
        public const string CardLevel = "**/DeckScreen(Clone)/**/DeckGroupView/*/MELA02/LvlCard";
        /// <summary>
        /// Buttons are matched at any depth under the card through **.
        /// </summary>
        public const string InfoButton = "**/DeckScreen(Clone)/**/DeckGroupView/*/MELA02/**/btnInfo";
        public const string UpgradeButton = "**/DeckScreen(Clone)/**/DeckGroupView/*/MELA02/**/btnUpgrade";
        /// <summary>
        /// Matches the stats screen clone suffixed with MELA02.
        /// </summary>
        public const string MELA02UnitDetailScreen = "**/UnitStatsScreen(Clone)_MELA02";
    }
}
