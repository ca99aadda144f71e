namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// The state of a particular quest.
    /// </summary>
    public enum QuestState
    {
        /// <summary>
        /// Indicates this quest won't be available until the <see cref="GooglePlayGames.BasicApi.Quests.IQuest.StartTime"/>
        /// parameter is past.
        /// </summary>
        Upcoming = 1,
        /// <summary>
        /// Indicates this quest is available but not yet accepted by the player.
        /// </summary>
        Open = 2,
        /// <summary>
        /// Indicates that a player has accepted this quest, and can make progress towards its completion.
        /// </summary>
        Accepted = 3,
        /// <summary>
        /// Indicates that the quest has been successfully completed. To fetch a on going quest
        /// from the server in this status one have to explicitly ask for it.
        /// </summary>
        Completed = 4,
        /// <summary>
        /// Indicates that the quest is no longer available to the player.
        /// </summary>
        Expired = 5,
        /// <summary>
        /// Indicates that the player failed to complete the quest.
        /// </summary>
        Failed = 6,
    }
}
