/*
 * Builds the to-be-discovered patterns for card ITMA02 from
 * DeckScreenPatterns.ToBeDiscoveredCardGroup. BodyCard writes out '/ITMA02' again instead of using
 * the ITMA02 constant, yet it gives the same prefix.
 */
namespace Garvotor.Ui_Test {

    public class ITMA02InToBeDiscoveredGroup {

        public const string ITMA02 = DeckScreenPatterns.ToBeDiscoveredCardGroup + "/ITMA02";
        public const string BodyCard = DeckScreenPatterns.ToBeDiscoveredCardGroup +
                                       "/ITMA02" + "/BodyCard";

        public const string TopRarityIndicator = ITMA02 + "/BodyTopCard";

        public const string Avatar = ITMA02 + "/TokenHolder/HolderImage";

        public const string ToBeDiscoveredIndicator = ITMA02 + "/AlphaToken";

        public const string RarityIndicatorFrame = ITMA02 + "/RarityIndicator";

        public const string ExpBar = ITMA02 + "/ExpBar/Background";


    }
}
