/*
 * Lists the event names handed to IEventLogger. Because ToString is what gets sent, renaming a
 * member changes the event the analytics receive, while reordering members changes nothing that is
 * sent.
 */
namespace Assets.Scripts.Data.Log.Amplitude
{
    /// <summary>
    /// Names of analytics events; the member name is the name sent.
    /// </summary>
    public enum EventName
    {
        SplashScreen,
        NewGame,
        StartLevel,
        GameFinished,
        MatchResult,
        AnsweredQuestion,
        QuantityAnsweredQuestions,
        UnitSpawned,
        UnitLevelUp,
        PowerUpUsed,
        BuyExtraQuestions,
        BuyEnergy,
        ShowBuyEnergyPopUp,
        CharacterUnlocked,
        SpinWheel,
        JoinSocialEvent,
        NavSocialEvent,
        NavWorldVisualizer,
        NavCoppa,
        NavCoppaConfirmation,
        NavCoppaPrivacy,
        NavDailyTapped,
        DailyRewardCollected,
        DailyRewardAvailableShowed,
        ShowProductDetail,
        IntentBuyProduct,
        PurchaseDone,
        PurchaseGranted,
        /// <summary>
        /// The TutorialFirstMatch members are separate events, one per name, so each step is
        /// counted on its own.
        /// </summary>
        TutorialMatchStarted,
        TutorialFirstMatchWelcome,
        TutorialFirstMatchEnemyTower,
        TutorialFirstMatchSendTroop,
        TutorialFirstMatchAnswerQuestion,
        DialogKidnap,
        DialogCloud
    }
}
