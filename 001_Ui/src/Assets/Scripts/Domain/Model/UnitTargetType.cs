namespace Assets.Scripts.Domain.Model
{
    /// <summary>
    /// Which units an attack can hit: ground ones, flying ones, or both.
    /// </summary>
    public enum UnitTargetType
    {
        Ground,
        Flying,
        Both
    }
}
