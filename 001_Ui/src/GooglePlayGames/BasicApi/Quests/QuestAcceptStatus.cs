namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// Status code for a <see cref="GooglePlayGames.BasicApi.Quests.IQuestsClient.Accept"/> request.
    /// </summary>
    public enum QuestAcceptStatus
    {
        /// <summary>
        /// The quest accept request suceeded.
        /// </summary>
        Success = 0,
        /// <summary>
        /// An argument was bad, meaning the <see cref="GooglePlayGames.BasicApi.Quests.IQuestsClient.Accept"/> request
        /// was not started.
        /// </summary>
        BadInput = 1,
        /// <summary>
        /// An internal error occurred.
        /// </summary>
        InternalError = 2,
        /// <summary>
        /// The user is not authorized.
        /// </summary>
        NotAuthorized = 3,

        /// <summary>
        /// The operation timed out
        /// </summary>
        Timeout = 4,

        /// <summary>
        /// The quest whose acceptance was requested is no longer available.
        /// </summary>
        QuestNoLongerAvailable = 5,

        /// <summary>
        /// The specified quest has not started yet.
        /// </summary>
        QuestNotStarted = 6,
    }
}
