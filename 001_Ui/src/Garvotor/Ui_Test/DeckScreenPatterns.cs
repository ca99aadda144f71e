/*
 * Holds one const path pattern for each deck-screen element. Segments are split by '/', with '**'
 * and '*' standing between the named parts. A '(Clone)' suffix matches the name Unity gives an
 * instantiated copy. Card pattern classes and card tests append '/CardId/Child' to
 * ToBeDiscoveredCardGroup or LockedCardsCardGroup, and since every value is const, those joined
 * strings are fixed at compile time.
 */
namespace Garvotor.Ui_Test {

    public class DeckScreenPatterns {

        // Top bar
        public const string TopBar = "**/TopBar(Clone)";

        /// <summary>
        /// The two title patterns follow the leading '**' directly with battleDeckTitle and do not
        /// include DeckScreen(Clone), unlike the background and group patterns below.
        /// </summary>
        public const string DeckTitleBackground = "**/battleDeckTitle/backTitle";
        public const string DeckTitleText = "**/battleDeckTitle/titleText";

        // Background UI
        public const string DeckBackground = "**/DeckScreen(Clone)/**/DeckGroupView/ImgBattleDeckBack";

        public const string AverageBar = "**/DeckScreen(Clone)/**/AverageBar";

        /// <summary>
        /// backTitleAverage is given as a direct child of AverageBar. The two text patterns name
        /// only DeckScreen(Clone) and the leaf, and leave the path between them to '**'.
        /// </summary>
        public const string AverageBarBackground = "**/DeckScreen(Clone)/**/AverageBar/backTitleAverage";
        public const string AverageText = "**/DeckScreen(Clone)/**/AverageText";

        public const string AverageCostText = "**/DeckScreen(Clone)/**/AverageCostText";

        public const string GemIcon = "**/DeckScreen(Clone)/**/GemIcon";

        // Battle Deck UI
        public const string TrainingButton = "**/DeckScreen(Clone)/**/DeckGroupView/TrainingButton";

        public const string TrainingButtonText = "**/DeckScreen(Clone)/**/DeckGroupView/TrainingButton/Text";

        public const string TrainingButtonIcon = "**/DeckScreen(Clone)/**/DeckGroupView/TrainingButton/Image";

        // ToBeDiscovered Cards
        public const string ToBeDiscoveredCards = "**/DeckScreen(Clone)/**/CardGroupViewSpawnPoint";

        // Reserve Group UI
        public const string ReserveGroup = "**/DeckScreen(Clone)/**/ReserveGroupView";

        /// <summary>
        /// The reserve header patterns reach Icon through a '**' segment, and IconBack,
        /// CollectionIcon and ShadowIcon sit directly under that Icon; the to-be-discovered header
        /// patterns repeat this shape under ToBeDiscoveredGroupView.
        /// </summary>
        public const string ReserveGroupIcon = "**/DeckScreen(Clone)/**/ReserveGroupView/**/Icon";
        public const string ReserveGroupBackground = "**/DeckScreen(Clone)/**/ReserveGroupView/**/CollectionBack";

        public const string ReserveGroupIconBackground = "**/DeckScreen(Clone)/**/ReserveGroupView/**/Icon/IconBack";

        public const string ReserveGroupCollectionIcon = "**/DeckScreen(Clone)/**/ReserveGroupView/**/Icon/CollectionIcon";

        public const string ReserveGroupShadowIcon = "**/DeckScreen(Clone)/**/ReserveGroupView/**/Icon/ShadowIcon";

        public const string ReserveGroupHeaderTitle = "**/DeckScreen(Clone)/**/ReserveGroupView/**/GroupText";

        public const string ReserveGroupCardCount = "**/DeckScreen(Clone)/**/ReserveGroupView/**/CardsCount";

        //To Be Discovered Cards Group UI
        public const string ToBeDiscoveredGroupIcon = "**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/**/Icon";
        public const string ToBeDiscoveredCardGroup = "**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/CardGroup";

        public const string ToBeDiscoveredHeaderBackground = "**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/**/CollectionBack";

        public const string ToBeDiscoveredHeaderIconBackground = "**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/**/Icon/IconBack";

        public const string ToBeDiscoveredHeaderIcon = "**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/**/Icon/CollectionIcon";

        public const string ToBeDiscoveredHeaderIconShadow = "**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/**/Icon/ShadowIcon";

        public const string ToBeDiscoveredHeaderTitle = "**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/**/GroupText";

        //Locked Cards Group UI
        public const string LockedCardsGroupView = "**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)";

        public const string LockedCardsHeader = "**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/GroupHeader";
        
        public const string LockedCardsHeaderBackground = "**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/GroupHeader/HeaderBackground";
        public const string LockedCardsHeaderIcon = "**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/GroupHeader/HeaderBackground/Icon";
        /// <summary>
        /// These three reach Icon through '**' rather than through the GroupHeader/HeaderBackground
        /// chain written out in LockedCardsHeaderIcon.
        /// </summary>
        public const string LockedCardsHeaderIconBackGround = "**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/**/Icon/IconBack";
        public const string LockedCardsHeaderIconArena = "**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/**/Icon/ArenaIcon";  
        public const string LockedCardsHeaderIconShadow = "**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/**/Icon/ShadowIcon";                     
        public const string LockedCardsHeaderTitle = "**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/**/GroupText";
        /// <summary>
        /// Base for the locked-card patterns; the FLYA01 and ITMA03 pattern classes add '/FLYA01'
        /// or '/ITMA03' and a child name to it.
        /// </summary>
        public const string LockedCardsCardGroup = "**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup";
    }
}
