namespace Sound
{
    /// <summary>
    /// What Play does when the sound is already on a channel: DontCare plays it again on a free
    /// channel, IgnoreIfPlaying drops the request while it plays, Replace restarts it.
    /// </summary>
    public enum SoundActions
    {
        DontCare,
        IgnoreIfPlaying,
        Replace
    }
}
