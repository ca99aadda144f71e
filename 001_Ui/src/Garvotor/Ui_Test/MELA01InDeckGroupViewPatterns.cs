/*
 * Holds path patterns for the MELA01 card in the deck screen's DeckGroupView as string constants
 * with no behaviour. Each part pattern repeats the full path from DeckScreen(Clone) rather than
 * building on the root constant, so a hierarchy change must be made in every line.
 */
using Garvotor.UITester;
using Garvotor.Ui_Test.SubTests;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Garvotor.Ui_Test
{
    public class MELA01InDeckGroupViewPatterns
    {
        /// <summary>
        /// Only this root pattern names GridDeck; the parts accept any single segment there.
        /// </summary>
        public const string MELA01 = "**/DeckScreen(Clone)/**/DeckGroupView/GridDeck/MELA01";
        public const string BodyCard = "**/DeckScreen(Clone)/**/DeckGroupView/*/MELA01/BodyCard";
        public const string TopRarityIndicator = "**/DeckScreen(Clone)/**/DeckGroupView/*/MELA01/CardTopRarityIndicator";
        public const string CardAvatar = "**/DeckScreen(Clone)/**/DeckGroupView/*/MELA01/TokenHolder/HolderImage";
        public const string RarityIndicator = "**/DeckScreen(Clone)/**/DeckGroupView/*/MELA01/RarityIndicator";
        public const string CardGem = "**/DeckScreen(Clone)/**/DeckGroupView/*/MELA01/CardGem";
        public const string CardGemCost = "**/DeckScreen(Clone)/**/DeckGroupView/*/MELA01/GemCost";
        public const string ExpBar = "**/DeckScreen(Clone)/**/DeckGroupView/*/MELA01/ExpBar";
        public const string CardLevel = "**/DeckScreen(Clone)/**/DeckGroupView/*/MELA01/LvlCard";
        /// <summary>
        /// The ** lets the info and upgrade buttons match at any depth below the card.
        /// </summary>
        public const string InfoButton = "**/DeckScreen(Clone)/**/DeckGroupView/*/MELA01/**/btnInfo";
        public const string UpgradeButton = "**/DeckScreen(Clone)/**/DeckGroupView/*/MELA01/**/btnUpgrade";
        /// <summary>
        /// Names the unit stats screen clone that carries the MELA01 suffix.
        /// </summary>
        public const string MELA01UnitDetailScreen = "**/UnitStatsScreen(Clone)_MELA01";
    }

}
