namespace Assets.Scripts.Domain.Model
{
    /// <summary>
    /// How a unit moves; a flying unit can only be hit by attacks that target flying units.
    /// </summary>
    public enum UnitTransportType
    {
        Ground,
        Flying
    }
}
