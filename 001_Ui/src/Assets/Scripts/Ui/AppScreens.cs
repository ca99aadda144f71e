/*
 * Tags naming each screen and popup. UiManager uses a tag as the key of its open-screen dictionary
 * and passes it to UiScreen.CreateWithGameObject when that screen is not open. The string values,
 * not the constant names, therefore decide which screen is meant.
 */
namespace Assets.Scripts.Ui {
    public static class AppScreens {
        public const string SplashScreen = "SplashScreen";
        /// <summary>
        /// Private, and reached through the MainScreen property.
        /// </summary>
        private const string MainScreenControl = "MainScreen";
        public const string PolicyAndServiceScreen = "PolicyAndServicePopup";
        public const string DebugScreen = "DebugScreen";
        public const string GameplayScreen = "GameplayScreen";
        public const string LevelObjectivePopup = "LevelObjectivePopup";

        public const string MatchOverScreen = "MatchOverScreen";
        public const string StatScreen = "UnitStatsScreen";
        /// <summary>
        /// The only value here containing a slash.
        /// </summary>
        public const string DeckScreen = "Deck/DeckScreen";
        public const string SearchingOpponentScreen = "SearchingOpponentScreen";
        public const string BattleErrorScreen = "BattleErrorScreen";
        public const string ShopScreen = "ShopScreen";
        public const string UserPreferencesPopup = "UserPreferencesPopup";
        public const string SelectLanguagePopup = "SelectLanguagePopup";
        public const string LanscapeWarningScreen = "LandscapeWarningScreen";
        public const string RouletteScreen = "RouletteScreen";
        public const string ExtraQuestionsPopUp = "ExtraQuestionsPopUp";
        public const string BattleCheatScreen = "BattleCheatScreen";
        public const string None = "";
        /// <summary>
        /// Several constants differ from their values, as here. Renaming a constant changes nothing
        /// for UiManager, while changing a value changes the tag it stores and passes on.
        /// </summary>
        public const string RouletteRewardPopUp = "CoinRewardPopup";
        public const string DailyRewardPopup = "DailyRewardPopup";
        public const string UnlockCardPopUp = "UnlockCharacterPopUp";
        public const string OutOfEnergyPopUp = "OutOfEnergyPopUp";
        public const string QuitLevelPopUp = "QuitLevelPopUp";
        public const string NoMoreLevelsPopup = "NoMoreLevelsPopup";
        public const string WelcomePopUp = "WelcomePopUp";
        public const string MissionPopup = "MissionPopup";
        public const string MissionFailedPopup = "MissionIncompletePopup";
        public const string MissionCompletedPopup = "MissionCompletePopUp";
        public const string SocialEventJoinPopup = "JoinEventPopup";
        public const string SocialEventEndPopup = "SocialEventResultPopup";
        public const string SocialEventProgressPopup = "TeamsEventPopup";
        
        public const string ExplanationPowerUpContainerPopUp = "ExplanationPowerUpContainerPopUp";
        /// <summary>
        /// Because this is a property and not a const, MainScreen is not a compile-time constant
        /// and cannot be used as a case label or attribute argument.
        /// </summary>
        public static string MainScreen {
            get {
                return AppScreens.MainScreenControl;
            }
        }

        public const string WorldVisualizerScreen = "WorldVisualizerScreen";
    }
}
