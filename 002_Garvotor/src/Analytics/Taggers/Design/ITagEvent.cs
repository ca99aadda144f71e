namespace Garvotor.Analytics.Taggers.Design
{
    /// <summary>
    /// A tracker that events are tagged for, known by its Id.
    /// </summary>
    public interface ITagEvent
    {
        string Id { get; }
    }
}
