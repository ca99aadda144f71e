/*
 * Looks up a mission's presentation assets by ordinal, returning a Maybe that may be empty.
 */
namespace Mission.Domain.Service
{
    using Garvotor.Mission.Presentation;
    using Utils;

    public interface IMissionAssetsRepository
    {
        Maybe<IMissionAssets> GetAssets(int ordinal);
    }
}
