/*
 * Looks up a mission by ordinal; the Maybe result covers ordinals that have no mission.
 */
namespace Mission.Domain
{
    using Utils;

    public interface IMissionRepository
    {
        Maybe<IMission> Get(int ordinal);
    }
}
