namespace Assets.Scripts.Data.Log.Amplitude
{
    /// <summary>
    /// Names of user properties and event data keys; the member name is the name sent.
    /// </summary>
    public enum UserPropertyName
    {
        Level,
        CoinsSpent,
        CoinsBalance,
        PowerUpType,
        PlayerName,
        PlayerAge,
        PlayerGender,
        ab_test_group,
        UnitName,
        UnitLevel,
        Question,
        CorrectAnswer,
        Category,
        TutorialMatch,
        GamesGaveUp,
        GamesLost,
        GamesWon,
        PlayerDeck
    }
}
