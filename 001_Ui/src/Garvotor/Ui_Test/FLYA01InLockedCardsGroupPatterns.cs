namespace Garvotor.Ui_Test {

    /// <summary>
    /// Paths for card FLYA01 in the locked group; all hang off LockedCardsCardGroup, so moving that
    /// group changes them all.
    /// </summary>
    public class FLYA01InLockedCardsGroupPatterns {

        public const string FLYA01 = DeckScreenPatterns.LockedCardsCardGroup + "/FLYA01";
        public const string BodyCard = FLYA01 + "/BodyCard";
        public const string Frame = FLYA01 + "/FrameCard";
        public const string Avatar = FLYA01 + "/TokenHolder" + "/HolderImage";
        public const string LockedCardIndicator = FLYA01 + "/AlphaToken";
        public const string RarityIndicator = FLYA01 + "/RarityIndicator";
        /// <summary>
        /// The Locked icon and LockedText exist for cards in this group and are not checked in the
        /// other groups.
        /// </summary>
        public const string LockedIcon = FLYA01 + "/Locked";
        public const string LockedText = FLYA01 + "/LockedText";
    }
}
