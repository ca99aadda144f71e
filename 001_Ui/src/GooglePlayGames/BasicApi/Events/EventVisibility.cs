namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// The visibility of a particular event. An event is considered revealed when it's
    /// name and description should be presented to the user.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// Indicates this event is hidden.
        /// </summary>
        Hidden = 1,
        /// <summary>
        /// Indicates this event is revealed.
        /// </summary>
        Revealed = 2,
    }
}
