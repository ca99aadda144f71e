namespace Assets.Scripts.Domain.Model
{
    /// <summary>
    /// Order in which a unit picks its targets among those in range.
    /// </summary>
    public enum UnitTargetPriority
    {
        Closest,
        Farthest,
        LowestHealth
    }
}
