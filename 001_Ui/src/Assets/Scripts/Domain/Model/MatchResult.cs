namespace Assets.Scripts.Domain.Model
{
    /// <summary>
    /// How a match ended. Victory is another name for Win (the first-level ending checks Victory),
    /// so the two compare equal; Win is declared first and is the name ToString gives.
    /// </summary>
    public enum MatchResult
    {
        Win,
        Lose,
        Draw,
        GiveUp,
        Victory = Win
    }
}
