/*
 * Stores the current mission ordinal; Get returns a Maybe, so an absent mission can be told apart
 * from ordinal 0.
 */
namespace Mission.Domain
{
    using Utils;

    public interface ICurrentMissionRepository
    {
        Maybe<int> Get();
        void Store(int ordinal);
        void Clear();
    }
}
