/*
 * Collects hierarchy path patterns for the ITMA04 card in the deck screen's DeckGroupView as
 * compile-time string constants with no behaviour. Tests in this folder pass strings of this form
 * to WaitFor.GameObjectActivated to wait for each card part to become active.
 */
using Garvotor.UITester;
using Garvotor.Ui_Test.SubTests;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Garvotor.Ui_Test
{
    public class ITMA04InDeckGroupViewPatterns
    {
        /// <summary>
        /// The card root names GridDeck explicitly, while every part pattern below puts a wildcard
        /// segment in that position instead.
        /// </summary>
        public const string ITMA04 = "**/DeckScreen(Clone)/**/DeckGroupView/GridDeck/ITMA04";
        public const string BodyCard = "**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA04/BodyCard";
        public const string TopRarityIndicator = "**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA04/CardTopRarityIndicator";
        public const string CardAvatar = "**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA04/TokenHolder/HolderImage";
        public const string RarityIndicator = "**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA04/RarityIndicator";
        public const string CardGem = "**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA04/CardGem";
        public const string CardGemCost = "**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA04/GemCost";
        public const string ExpBar = "**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA04/ExpBar";
        public const string CardLevel = "**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA04/LvlCard";
        /// <summary>
        /// The buttons may sit at any depth under the card, hence the ** before btnInfo and
        /// btnUpgrade.
        /// </summary>
        public const string InfoButton = "**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA04/**/btnInfo";
        public const string UpgradeButton = "**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA04/**/btnUpgrade";
        /// <summary>
        /// Points at a separate stats screen object whose cloned name carries the card code as a
        /// suffix, not at a child of the deck screen.
        /// </summary>
        public const string ITMA04UnitDetailScreen = "**/UnitStatsScreen(Clone)_ITMA04";
    }
}
