namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// Status code for a <see cref="GooglePlayGames.BasicApi.Quests.IQuestsClient.ClaimMilestone"/> request.
    /// </summary>
    public enum QuestClaimMilestoneStatus
    {
        /// <summary>
        /// The claim request was successfully issued.
        /// </summary>
        Success = 0,
        /// <summary>
        /// An argument was bad, meaning the <see cref="GooglePlayGames.BasicApi.Quests.IQuestsClient.ClaimMilestone"/> request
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
        /// The milestone provided is already claimed.
        /// </summary>
        MilestoneAlreadyClaimed = 5,


        /// <summary>
        /// The milestone claim failed, usually this means the quest expired.
        /// </summary>
        MilestoneClaimFailed = 6
    }
}
