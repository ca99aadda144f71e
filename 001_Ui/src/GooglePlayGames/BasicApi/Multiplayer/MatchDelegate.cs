namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// Callback for when an updated match is received.
    ///
    /// Done in response to RegisterMatchDelegate() to provide access to incoming matches.
    ///
    /// </summary>
    /// <param name="match">The about-to-be-updated match to process.</param>
    /// <param name="shouldAutoLaunch">
    /// Determines if an Activity needs to be launched. If <c>true</c>, the match needs
    /// to be user-visible and the app has up to 30 seconds to call ShowMultiplayerInboxUI().
    /// This is a hint from the system, a developer is free to continue backend processing.
    /// </param>
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
