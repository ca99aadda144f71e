namespace Garvotor.Ui_Test
{
    public static class Patterns
    {
        public const string MainScreen = "**/MainScreen(Clone)";
        public const string Splash = "**/SplashScreen(Clone)";
        /// <summary>
        /// The top bar patterns all nest under TopBar(Clone), so renaming a top bar child breaks
        /// the constants that name it.
        /// </summary>
        public const string UserLevel = "**/TopBar(Clone)/UserLevel";
        public const string ExpNumber = "**/TopBar(Clone)/UserLevel/ExpNumber";
        public const string ExpBar = "**/TopBar(Clone)/UserLevel/ExpBar";
        public const string SoftCurrencyBackground = "**/TopBar(Clone)/SoftCurrency/Back/BackContainerTop";
        public const string SoftCurrencyIcon = "**/TopBar(Clone)/SoftCurrency/Back/SoftCurrencyIcon";
        public const string SoftCurrencyText = "**/TopBar(Clone)/SoftCurrency/SoftCurrencyText";
        public const string SoftCurrencyButton = "**/TopBar(Clone)/SoftCurrency/Button";
        /// <summary>
        /// Unlike the top bar entries, this pattern gives no parent path before the object name.
        /// </summary>
        public const string PlayerName = "**/PlayerName";
        public const string EloPanel = "**/MainScreenArena/ProfileInfo/EloBack/EloText";
        /// <summary>
        /// This is the common prefix of the four SoftCurrency patterns above.
        /// </summary>
        public const string SoftCurrency = "**/TopBar(Clone)/SoftCurrency";
        public const string Chest = "**/Chest";
        public const string SettingsButton = "**/TopBar(Clone)/ConfigurationButton";
        public const string DockScreen = "**/DockScreen(Clone)";
        public const string ShopScreen = "**/ShopScreen(Clone)";
        public const string DeckScreen = "**/DeckScreen(Clone)";
        public const string ArenaThumbnail = "**/MainScreenArena/ArenaAnimationHolder";
        public const string ArenaThumbnailTitle = "**/MainScreenArena/ArenaAnimationHolder/ArenaTitle";
        /// <summary>
        /// This pattern and the next start at ArenaTitle, which ArenaThumbnailTitle places under
        /// ArenaAnimationHolder.
        /// </summary>
        public const string ArenaTitleText = "**/ArenaTitle/ArenaTitleTxt";
        public const string ArenaThumbnailIcon = "**/ArenaTitle/ArenaIcon";
        public const string BattleButton = "**/BattleButton";
        public const string CancelBattleButton = "**/BattleCancelButton";
        public const string SearchingOpponent = "**/SearchingOpponentScreen(Clone)";
        /// <summary>
        /// Unlike the other screen patterns, this one names its UICanvas parent.
        /// </summary>
        public const string GameplayScreen = "**/UICanvas/GameplayScreen(Clone)";
        public const string SettingsMenu = "**/UserPreferencesPopup(Clone)";
        /// <summary>
        /// This pattern and the next put a second ** between DeckScreen(Clone) and the target name,
        /// so no fixed intermediate path is written.
        /// </summary>
        public const string GridDeck = "**/DeckScreen(Clone)/**/GridDeck";
        public const string ToBeDiscoveredGroup = "**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView";
        /// <summary>
        /// The three dock button patterns differ only in the button name, and each ends at that
        /// button's IconHolder child.
        /// </summary>
        public const string DeckScreenButtonIconInDock = "**/DockContent/DeckButton/IconHolder";
        public const string MainScreenButtonIconInDock = "**/DockContent/MainButton/IconHolder";
        public const string ShopScreenButtonIconInDock = "**/DockContent/ShopButton/IconHolder";
    }
}
