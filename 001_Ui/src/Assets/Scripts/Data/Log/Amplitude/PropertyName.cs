namespace Assets.Scripts.Data.Log.Amplitude
{
    /// <summary>
    /// Keys of event data, sent as the member name.
    /// </summary>
    public enum PropertyName
    {
        Level,
        CoinsBalance,
        Tier,
        Team,
        UnitName,
        RewardType,
        Quantity
    }
}
