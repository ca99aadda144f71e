/*
 * Builds the locked-group patterns for card ITMA03 from DeckScreenPatterns.LockedCardsCardGroup,
 * using the same child names as the FLYA01 locked patterns, so both cards are checked against one
 * layout.
 */
namespace Garvotor.Ui_Test {

    public class ITMA03InLockedCardsGroupPattern {

        public const string ITMA03 = DeckScreenPatterns.LockedCardsCardGroup + "/ITMA03";
        public const string BodyCard = ITMA03 + "/BodyCard";
        public const string Frame = ITMA03 + "/FrameCard";
        public const string Avatar = ITMA03 + "/TokenHolder" + "/HolderImage";
        public const string LockedCardIndicator = ITMA03 + "/AlphaToken";
        public const string RarityIndicator = ITMA03 + "/RarityIndicator";
        public const string LockedIcon = ITMA03 + "/Locked";
        public const string LockedText = ITMA03 + "/LockedText";
    }
}
