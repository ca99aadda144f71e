namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// The state of a QuestMilestone.
    /// </summary>
    public enum MilestoneState
    {
        /// <summary>
        /// Not yet started, and nothing completed yet.
        /// </summary>
        NotStarted = 1,

        /// <summary>
        /// This milestone is in-progress and will be reported on OnQuestUpdate
        /// when completed (but it is possible this milestone had previously been compeleted in the past).
        /// </summary>
        NotCompleted = 2,

        /// <summary>
        /// This milestone has been completed but not claimed, reward can be claimed.
        /// </summary>
        CompletedNotClaimed = 3,

        /// <summary>
        /// This milestone has been completed and claimed, reward has been given to the user.
        /// </summary>
        Claimed = 4
    }
}
