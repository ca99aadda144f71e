namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Resolution callback.
    /// </summary>
    public delegate void ConflictCallback(IConflictResolver resolver,
        ISavedGameMetadata original, byte[] originalData,
        ISavedGameMetadata unmerged, byte[] unmergedData);
}
