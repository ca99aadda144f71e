namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Success is 0, so default(InitializationStatus) equals Success and cannot be told apart from
    /// a result that was never set.
    /// </summary>
    public enum InitializationStatus
    {
        /// <summary>
        /// Initialization was a success
        /// </summary>
        Success = 0,

        /// <summary>
        /// Initialization requires an update to Google Play Services
        /// </summary>
        VersionUpdateRequired = 1,

        /// <summary>
        /// There was an internal error during setup or initialization
        /// </summary>
        InternalError = 2
    }
}
