/*
 * Lists patterns for card ITMA01 in the deck group view and for its unit detail screen, each one
 * written out in full instead of being built from DeckScreenPatterns.
 */
namespace Garvotor.Ui_Test {

    public class ITMA01InDeckGroupViewPatterns {

        public const string ITMA01 = "**/DeckScreen(Clone)/**/DeckGroupView/GridDeck/ITMA01";

        /// <summary>
        /// The child patterns have '*' where ITMA01 names GridDeck, and they do not reuse the
        /// ITMA01 constant, so editing that constant leaves them unchanged.
        /// </summary>
        public const string BodyCard = "**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA01/BodyCard";

        public const string TopRarityIndicator = "**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA01/CardTopRarityIndicator";

        public const string CardAvatar = "**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA01/TokenHolder/HolderImage";

        public const string RarityIndicator = "**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA01/RarityIndicator";

        public const string CardGem = "**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA01/CardGem";

        public const string CardGemCost = "**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA01/GemCost";

        public const string ExpBar = "**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA01/ExpBar";

        public const string CardLevel = "**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA01/LvlCard";

        public const string InfoButton = "**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA01/**/btnInfo";

        public const string UpgradeButton = "**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA01/**/btnUpgrade";

        /// <summary>
        /// This pattern lies outside DeckScreen(Clone) and ends in '_' plus the card id, the same
        /// form the MELA tests wait on after pressing a card button.
        /// </summary>
        public const string ITMA01UnitDetailScreen = "**/UnitStatsScreen(Clone)_ITMA01";

    }
}
